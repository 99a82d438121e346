/*
 * Bootstraps the client. The constructor calls the server's init function, keeps the parsed
 * FRInitData, and then builds UserSerCall on the user URL that this data supplies. Registration
 * uses UserSerCall, and Login hands this object to UserFun. For that reason InitData must be
 * filled before UserSerCall is created.
 */
using System;
using LotteryBase.ServerFunctionRespon;
using LotteryBase.ServerFunctionCall;

namespace LotteryBase.ServerFunction
{
    public class ServerInitFun
    {
        private ServerFunCall SerCall;
        internal ServerFunCall UserSerCall;
        private ILotteryFeature lotteryFeature;

        public InitData InitData { get; }
        public int Appid { get; }
        public AWebVisit WebVisit { get; }

        public ServerInitFun(string serverURL, int appid, ILotteryFeature lotteryFeature, AWebVisit webVisit)
        {
            this.WebVisit = webVisit;
            this.Appid = appid;
            this.lotteryFeature = lotteryFeature;
            // lotteryFeature is assigned first because GetInitData passes it into FRInitData.
            this.InitData = GetInitData(serverURL, appid, webVisit);
            // Uses the appid held in init data, which FRInitData copies from the appid passed in
            // here.
            this.UserSerCall = new ServerFunCall(this.InitData.UserURL, this.InitData.Appid, webVisit, "utf-8");
        }

        private FRInitData GetInitData(string serverURL, int appid, AWebVisit webVisit)
        {
            SerCall = new ServerFunCall(serverURL, appid, webVisit, "utf-8");

            var initRes = SerCall.CallFun("init");
            return new FRInitData(initRes, appid, lotteryFeature, webVisit);
        }

        public UserFun Login(string userName, string password)
        {
            return new UserFun(this, userName, password);
        }

        public void RegUser(string userName, string password, string passConfirm, string QQ)
        {
            // Each empty field is rejected before any server call. A null value does not equal ""
            // and so passes these checks.
            if (userName == "") throw new Exception("注册失败！:注册账号不能为空");
            if (password == "") throw new Exception("注册失败！:注册密码不能为空");
            if (passConfirm == "") throw new Exception("注册失败！:确认密码不能为空");
            if (QQ == "") throw new Exception("注册失败！:QQ不能为空");
            if (password != passConfirm) throw new Exception("注册失败！:密码与确认密码不相同");

            // The server's response is discarded.
            UserSerCall.CallFun("reg", userName, password, QQ);

        }

    }
}
