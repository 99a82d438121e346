/*
 * Server-function error subtype with the same code, message, request and response fields as its
 * base.
 */
namespace LotteryBase
{
    public class ExceptionDropped : ExceptionServerFun
    {
        public ExceptionDropped(int errcode, string msg, string requestParam, string requText) : base(errcode, msg, requestParam, requText) { }
    }
}
