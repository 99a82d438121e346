/*
 * Wraps any failure during network access in one exception type, keeping the original as
 * InnerException.
 */
using System;

namespace LotteryBase
{
    public class ExceptionNetwork : Exception
    {
        public ExceptionNetwork(Exception ex) : base("网络访问错误！", ex) { }
    }
}
