/*
 * Empty class that carries no data or behaviour.
 */
namespace LotteryBase
{
    public class ServerSeveInfo
    {
    }
}
