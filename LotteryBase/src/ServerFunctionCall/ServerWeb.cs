using System;
using System.IO;
using System.Net;

namespace LotteryBase.ServerFunctionCall
{
    /// <summary>
    /// 以指定编码读取服务器页面
    /// </summary>
    public class ServerWeb
    {
        private AWebVisit webVisit;
        private string encoding;

        public ServerWeb(AWebVisit webVisit, string encoding)
        {
            this.webVisit = webVisit;
            this.encoding = encoding;
        }

        public string Get(string url)
        {
            try { return webVisit.Get(url, encoding); }
            catch (Exception ex) when (ex is WebException || ex is IOException) { throw new ExceptionNetwork(ex); }
        }
    }
}
