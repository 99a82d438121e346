using LotteryBase;
using LotteryFrame;

namespace UIBaseLib
{
    /// <summary>
    /// AUIEvent variant whose CreatePlan builds a Plan_FlatBrush from the login, its plan info and
    /// the external config. ChangeFormula forwards to that plan, so it needs SetConstData to have
    /// run.
    /// </summary>
    public class UIEvent_FlatBrush : AUIEvent
    {
        private PlanInfo_FlatBrush planInfo;

        private Plan_FlatBrush Plan;

        public UIEvent_FlatBrush(AppInfo appInfo, PlanInfo_FlatBrush planInfo, ExternalOverrides externalOverrides) : base(appInfo, planInfo, externalOverrides)
        {
            this.planInfo = planInfo;
        }

        protected internal override APlanFun CreatePlan(LoginFun loginFun)
        {
            // ExternalOverrides is set by the base constructor, so Config is available here.
            Plan = new Plan_FlatBrush(loginFun, planInfo, ExternalOverrides.Config);
            return Plan;
        }

        public void ChangeFormula(int index)
        {
            Plan.ChangeFormula(index);
        }
    }
}
