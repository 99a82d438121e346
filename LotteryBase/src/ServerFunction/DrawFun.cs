/*
 * Fetches lottery draw results for a logged-in user. The constructor takes the init data, lottery
 * feature and web visitor from the user's InitFun and builds a ServerFunCall aimed at the draw
 * URL. GetNewDraw and SelectDraw each send one call with the user's token and pass the raw
 * response to FRNewDraw or FRDraw for parsing. Each call overwrites tmpRes, so it holds only the
 * latest response.
 */
using System.Collections.Generic;
using LotteryBase.ServerFunctionRespon;
using LotteryBase.ServerFunctionCall;

namespace LotteryBase.ServerFunction
{
    public class DrawFun
    {
        private UserFun userFun;
        private UserFun UserFun
        {
            get { return userFun; }
        }
        private string newPhaseURL;

        private ServerFunCall SerCall;
        private ServerRespon tmpRes;
        InitData InitData;
        
        public ILotteryFeature LotteryFeature { get; }
        public AWebVisit WebVisit { get; }

        public DrawFun(UserFun userFun_)
        {
            this.userFun = userFun_;
            InitData = userFun.InitFun.InitData;
            this.LotteryFeature = InitData.Lottery;
            this.WebVisit = userFun.InitFun.WebVisit;
            // Draw calls go to the draw URL taken from init data, not to the server URL used for
            // init.
            SerCall = new ServerFunCall(this.InitData.DrawURL, InitData.Appid, WebVisit, "utf-8");

            newPhaseURL = this.InitData.NewPhase;
        }

        public NewDraw GetNewDraw()
        {
            var frnd = GetNewDrawBase();
            return new NewDraw(frnd.Draw, frnd.Next);
        }

        public NewDraw GetDueNewDraw()
        {
            // Builds a placeholder draw marked 已到期 from the lottery feature's random draw, paired
            // with an empty next draw, without calling the server.
            return new NewDraw(new Draw("", "已到期", "", LotteryFeature.GetRandDraw(0), 0, LotteryFeature), 
                                        new DrawBase("", "", ""));
        }

        public List<Draw> SelectDraw(int count)
        {
            var frnd = SelectDrawBase(count);
            return frnd.Draw;
        }

        private FRNewDraw GetNewDrawBase()
        {
            tmpRes = SerCall.CallFun("newestdraw", userFun.Token);
            return new FRNewDraw(tmpRes, LotteryFeature);
        }

        private FRDraw SelectDrawBase(int count)
        {
            // select_draw goes through CallFun_NoEncry rather than CallFun, with the count sent as
            // a string argument.
            tmpRes = SerCall.CallFun_NoEncry("select_draw", userFun.Token, count.ToString());
            return new FRDraw(tmpRes, LotteryFeature);
        }

        public string NewPhase
        {
            get {
                // Each read performs a fresh GET on the new-phase URL from init data and returns
                // the body as is.
                return SerCall.serverWeb.Get(newPhaseURL);
            }
        }
    }
}
