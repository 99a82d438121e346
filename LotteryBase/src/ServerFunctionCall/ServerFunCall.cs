using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace LotteryBase.ServerFunctionCall
{
    /// <summary>
    /// 向服务器的一个地址发起函数调用,保存该地址首次应答给出的会话Cookie
    /// </summary>
    public class ServerFunCall
    {
        private string url;
        private int appid;
        private AWebVisit webVisit;
        private string encoding;
        private string cookie = "";

        public ServerWeb serverWeb { get; }

        public ServerFunCall(string url, int appid, AWebVisit webVisit, string encoding)
        {
            this.url = url;
            this.appid = appid;
            this.webVisit = webVisit;
            this.encoding = encoding;
            serverWeb = new ServerWeb(webVisit, encoding);
        }

        public ServerRespon CallFun(string fun, params string[] args)
        {
            return Call(fun, args, true);
        }

        public ServerRespon CallFun_NoEncry(string fun, params string[] args)
        {
            return Call(fun, args, false);
        }

        private ServerRespon Call(string fun, string[] args, bool encry)
        {
            // 参数编码为 a=..&a=..,加密时整串经AES加密后放入 e
            string argStr = string.Join("&", args.Select(a => "a=" + Uri.EscapeDataString(a ?? "")));
            string param = "appid=" + appid + "&fun=" + Uri.EscapeDataString(fun) + "&"
                + (encry ? "e=" + Uri.EscapeDataString(Encrypt(appid, argStr)) : argStr);
            string text;
            try { text = webVisit.Post(url, param, encoding, ref cookie); }
            catch (Exception ex) when (ex is WebException || ex is IOException) { throw new ExceptionNetwork(ex); }

            ServerRespon res;
            try { res = new ServerRespon(text); }
            catch (Exception) { throw new ExceptionServerFun(-1, "服务器返回数据错误", param, text); }
            string code = res["errcode"] + "";
            if (code == "" || code == "0") return res;
            int errcode = Convert.ToInt32(code);
            string msg = res["msg"] + "";
            switch (errcode)
            {
                case 9201: throw new ExceptionDropped(errcode, msg, param, text);
                case 9202: throw new ExceptionNotLoginLog(errcode, msg, param, text);
                case 9203: throw new ExceptionOtherIPLogin(errcode, msg, param, text);
                default: throw new ExceptionServerFun(errcode, msg, param, text);
            }
        }

        /// <summary>
        /// AES加密,密钥为 "appid:"+appid 的SHA256,随机IV置于密文前
        /// </summary>
        private static string Encrypt(int appid, string text)
        {
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes("appid:" + appid));
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] data = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(aes.IV.Concat(data).ToArray());
            }
        }
    }
}
