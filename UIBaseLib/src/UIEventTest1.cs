/*
 * Offline IUIEvent with canned answers. Every bool method returns true except AutoLogin, which
 * returns false. LoadHomePageDone and PeriodEvent push a fixed draw and a countdown to
 * UIKernel.DataShow, so UIKernel.SetUIData must have run first. The countdown target is set only
 * by LoadHomePageDone.
 */
using LotteryFrame;
using System;

namespace UIBaseLib
{
    internal class UIEventTest1 : IUIEvent
    {
        DateTime time;
        public bool ChangePawd(string user, string pass, string passConfirm)
        {
            return true;
        }

        public void ChangeUser()
        {
        }

        public void LoadHomePageDone()
        {
            // Ten numbers with a fixed phase string, sent straight to the shared display.
            UIKernel.DataShow.Draw(new string[] { "01", "01", "01", "01", "01", "01", "01", "01", "01", "01" }, "20170514-123");
            // Countdown target one day ahead, which PeriodEvent counts down to.
            time = DateTime.Now.AddDays(1);
        }

        public bool AutoLogin()
        {
            return false;
        }

        /// <summary>
        /// Fixed saved-account name.
        /// </summary>
        public string ConfigUser => "a123";

        public bool Login(string user, string pass, bool isSavePass)
        {
            return true;
        }

        public void MainInit()
        {
        }

        public bool Pay(string payNum, string payPass)
        {
            return true;
        }

        public bool Reg(string user, string pass, string passConfirm, string qq)
        {
            return true;
        }

        /// <summary>
        /// Not part of IUIEvent, so it can be reached only through this type.
        /// </summary>
        public bool StartInit(AMsgInform msgbox, LotteryBase.AConfig config, LotteryBase.AWebVisit webVisit)
        {
            return true;
        }

        public void SetConstData()
        {
            // The advert fields are left null.
            ConstData info = new ConstData()
            {
                PlanPageType = PlanPageType.Normal,
                HomeTitle = "彩神北京PK10",
                DrawCount = 10,
                ServiceQQ = "123456",
                SoftwareBrand = "彩神",
            };
            // Pay links as name and URL pairs, which the display reads from ConstData.payUrl.
            var kv = new System.Collections.Generic.KeyValuePair<string, string>[]
            {
                new System.Collections.Generic.KeyValuePair<string, string>("链接1" ,"http://www.baidu.com"),
                new System.Collections.Generic.KeyValuePair<string, string>("链接2", "http://www.taobao.com"),
                new System.Collections.Generic.KeyValuePair<string, string>("链接3", "http://www.mi.com"),
            };
            info.payUrl = kv;
            UIKernel.SetInfo(info);


        }

        public void PeriodEvent()
        {
            // Example: 2 hours after LoadHomePageDone the span is about 22 hours. Before it, time
            // is the default DateTime, so the span is hugely negative.
            UIKernel.DataShow.Timekeeping(time - DateTime.Now);
        }

        /// <summary>
        /// Not in IUIEvent; it only echoes the index into the plan text.
        /// </summary>
        public void ChangeFormula(int index)
        {
            UIKernel.DataShow.SetPlanText("编号=" + index);
        }

        public void ChangePhase(int phaseNum)
        {
        }

        public void SetUIDataShow(IUIDataShow UIShow)
        {
        }

        public string GetRetime()
        {
            return null;
        }

        public bool PayRegCode(string regCode)
        {
            return true;
        }
    }
}
