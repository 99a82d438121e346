/*
 * Base exception for errors reported by a server call; it keeps an error code, the request
 * parameters and the response text next to the message.
 */
using System;

namespace LotteryBase
{
    public class ExceptionServerFun : Exception
    {
        public int Errcode { get; }

        //处理请求的参数
        public string RequParam { get; }

        //请求响应文本 
        public string RequText { get; }

        public ExceptionServerFun(int errcode, string msg, string requestParam, string requText)
            : base(msg)
        {
            this.Errcode = errcode;
            this.RequParam = requestParam;
            this.RequText = requText;
        }

        public override string ToString()
        {
            string result = "";
            // The request details come first, and base.ToString() last supplies the type, message
            // and stack trace text.
            result += "\r\n 请求参数:" + RequParam;
            result += "\r\n 请求文本:" + RequText;
            result += "\r\n 错误代码:" + Errcode + "\r\n";
            result += base.ToString();
            return result;
        }
    }
}
