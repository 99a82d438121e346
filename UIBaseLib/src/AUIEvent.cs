/*
 * Base IUIEvent that drives the lottery screens from server data. The constructor starts InitFun
 * and asks for an error box and exit if it is not ready. AutoLogin or Login then produce the
 * LoginFun that every later step depends on. SetConstData must come after login, because it builds
 * the plan from that LoginFun through the subclass's CreatePlan and publishes ConstData to
 * UIKernel. SetUIDataShow then ties login, draw and plan events to the display, and PeriodEvent is
 * the recurring tick that refreshes the countdowns.
 */
using LotteryBase;
using LotteryFrame;
using System;

namespace UIBaseLib
{
    public abstract class AUIEvent : IUIEvent
    {
        private AppInfo appInfo;
        private PlanInfo planInfo;
        private InitFun initFun;
        public bool IsInit => initFun.IsInit;

        private LoginFun loginFun;
        /// <summary>
        /// Subclass factory that SetConstData calls with the current login; the plan it returns
        /// receives ChangePhase, ChangePlaner and plan-text events.
        /// </summary>
        protected internal abstract APlanFun CreatePlan(LoginFun loginFun);
        private APlanFun Plan;
        public ExternalOverrides ExternalOverrides;
        private LotteryType LotteryType;

        /// <summary>
        /// Starts 60 seconds in the past so the first PeriodEvent refreshes the remaining-time text
        /// at once.
        /// </summary>
        private DateTime upTime = DateTime.Now.AddSeconds(-60);

        internal AUIEvent(AppInfo appInfo, PlanInfo planInfo, ExternalOverrides externalOverrides)
        {
            this.appInfo = appInfo;
            this.planInfo = planInfo;
            ExternalOverrides = externalOverrides;
            LotteryType = planInfo.LotteryFeature.LotteryInfo.LotteryType;

            initFun = new InitFun(appInfo.ServerUrl, appInfo.AppId, planInfo.LotteryFeature, externalOverrides);
            // A false result means initialization did not finish, so the app is told to show an
            // error and exit instead of running without server data.
            if (!initFun.WaitInit(6))
                ExternalOverrides.MsgInform.MsgBoxAndExit("连接错误", "程序初始化失败：请确定网络连接正常\r\n");
        }

        private IUIDataShow uiShow;

        public void MainInit()
        {
        }

        private bool CheckUpApp()
        {
            // The ?. makes a missing InitData compare as false, so there is no prompt. Example: a
            // server version of 1.3 against an app version of 1.2 prompts and returns true.
            if (initFun.InitData?.Version > appInfo.Version)
            {
                ExternalOverrides.MsgInform.MsgBoxAndUpApp("发现新版本", $"{appInfo.AppName}\r\n已更新至{initFun.InitData.Version}\r\n{initFun.InitData.UpAppMsg}",
                    initFun.InitData.ProupURL, appInfo.AppName + "正在更新", appInfo.AppName + "正在更新到" + initFun.InitData.Version, appInfo.AppName + appInfo.Version + ".apk");
                return true;
            }
            return false;
        }

        public bool AutoLogin()
        {
            // A pending update stops auto login, and the caller sees false.
            if (CheckUpApp())
                return false;
            // A null result from RapidLogin is reported as false, and loginFun then stays null.
            loginFun = initFun.RapidLogin();
            if (loginFun == null) return false;
            return true;
        }

        public string ConfigUser { get { return initFun.ConfigUser; } }
        public bool Login(string user, string pass, bool isSavePass)
        {
            loginFun = initFun.Login(user, pass, isSavePass);
            if (loginFun == null) return false;
            return true;
        }

        public bool Reg(string user, string pass, string passConfirm, string qq)
        {
            return initFun.RegUser(user, pass, passConfirm, qq);
        }

        public void SetConstData()
        {
            // Needs a successful login first. Each call replaces the plan, and a handler added
            // earlier in SetUIDataShow stays on the old plan.
            Plan = CreatePlan(loginFun);

            ConstData info = new ConstData();
            info.PlanPageType = PlanPageType.Normal;
            info.HomeTitle = appInfo.AppName;
            info.DrawCount = initFun.LotteryFeature.DrawNumCount;
            // Reads InitData without a null check, so initialization must have returned data.
            info.ServiceQQ = initFun.InitData.QQ;
            info.SoftwareBrand = appInfo.SeriesName;
            info.AdvertUrl1 = initFun.InitData.Advert1;
            info.AdvertUrl2 = initFun.InitData.Advert2;
            info.AdvertUrl3 = initFun.InitData.Advert3;
            info.payUrl = initFun.InitData.PayInfo;
            UIKernel.SetInfo(info);


        }

        public void SetUIDataShow(IUIDataShow UIShow)
        {
            uiShow = UIShow;

            // On expiry the display shows an empty draw split into numbers. The history text gets
            // an error only if no history was fetched.
            loginFun.User.UserDueEvent += () =>
            {
                uiShow.Draw(initFun.LotteryFeature.SplitDraw(initFun.LotteryFeature.GetEmptyDraw()), "用户已到期");
                if (loginFun.Draw.Draws == null)
                    uiShow.SetDrawsText("获取历史开奖失败！\r\n错误原因：用户时间已到期");
            };

            // Each new draw rebuilds the whole history text from loginFun.Draw.Draws.
            loginFun.Draw.DrawEvent += (draw) =>
            {
                uiShow.Draw(draw.Draw.Nums.Array, draw.Draw.PhasePlan);

                string text = "";
                // These two types print each record on two lines, first the date-phase with a down
                // arrow and then the number. Other types use one line, such as date-phase→number.
                if (LotteryType == LotteryType.BJKL8 || LotteryType == LotteryType.JXSSC)
                {
                    foreach (var i in loginFun.Draw.Draws)
                    {
                        text += $"{i.DateSt}-{i.PhasePlan}↓\r\n{i.Number}\r\n";
                    }
                }
                else
                {
                    foreach (var i in loginFun.Draw.Draws)
                    {
                        text += $"{i.DateSt}-{i.PhasePlan}→{i.Number}\r\n";
                    }
                }

                uiShow.SetDrawsText(text);
            };

            Plan.PlanChangeEvent += (string planSt) =>
            {
                UIShow.SetPlanText(planSt);
            };

            // RepairException is also called at the start of every PeriodEvent tick.
            loginFun.RepairException();
        }

        public void LoadHomePageDone()
        {

        }

        public void PeriodEvent()
        {
            DateTime nowTime = DateTime.Now;

            try
            {
                loginFun.RepairException();

                // The remaining-time text updates at most once per 10 seconds, while the countdown
                // below updates on every tick.
                if (upTime < nowTime)
                {
                    uiShow.SetRemainTime("用户:" + loginFun.User.LoginUserName + " 剩余时间:" + loginFun.User.RemainTime);
                    upTime = nowTime.AddSeconds(10);
                }


                uiShow.Timekeeping(loginFun.Draw.RemainTime);
            }
            catch (Exception)
            { }

        }

        public void ChangePhase(int phaseNum)
        {
            // Plan exists only after SetConstData has run.
            Plan.SetPhaseCount(phaseNum);
        }

        public void ChangePlaner(string planer)
        {
            Plan.ChangePlaner(planer);
        }

        public bool Pay(string payNum, string payPass)
        {
            return loginFun.User.Pay(payNum, payPass);
        }

        public bool PayRegCode(string regCode)
        {
            return loginFun.User.PayRegCode(regCode);
        }

        public bool ChangePawd(string user, string pass, string passConfirm)
        {
            return loginFun.User.ChangePawd(user, pass, passConfirm);
        }

        public void ChangeUser()
        {
            try
            {
                initFun.CancelLogin();

                // Resetting upTime to now lets the next tick refresh the remaining-time text
                // without waiting out the 10-second throttle.
                upTime = DateTime.Now;
            }
            catch (Exception)
            { }
        }

        public string GetRetime()
        {
            // Returns null when nobody has logged in.
            return loginFun?.User.RemainTime;
        }
    }
}
