/*
 * Server-function error type derived directly from ExceptionServerFun rather than from
 * ExceptionDropped, so catch blocks for ExceptionDropped do not catch it.
 */
namespace LotteryBase
{
    public class ExceptionOtherIPLogin : ExceptionServerFun
    {
        public ExceptionOtherIPLogin(int errcode, string msg, string requestParam, string requText)
           : base(errcode, msg, requestParam, requText) { }
    }
}
