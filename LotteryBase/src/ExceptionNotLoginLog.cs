/*
 * Further subtype of ExceptionDropped that passes every argument to its base unchanged.
 */
namespace LotteryBase
{
    public class ExceptionNotLoginLog : ExceptionDropped
    {
        public ExceptionNotLoginLog(int errcode, string msg, string requestParam, string requText) : base(errcode, msg, requestParam, requText) { }
    }
}
