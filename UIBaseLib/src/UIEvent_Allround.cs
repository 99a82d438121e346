/*
 * AUIEvent variant whose CreatePlan builds a Plan_Allround from the login and the Allround plan
 * info. It keeps a typed reference so the cell-selection calls can reach it. Those calls need
 * SetConstData first, because Plan is set only in CreatePlan.
 */
using LotteryBase;
using LotteryFrame;

namespace UIBaseLib
{
    public class UIEvent_Allround : AUIEvent
    {
        private PlanInfo_Allround planInfo;

        private Plan_Allround Plan;

        public UIEvent_Allround(AppInfo appInfo, PlanInfo_Allround planInfo, ExternalOverrides externalOverrides) : base(appInfo, planInfo, externalOverrides)
        {
            // Assigned after the base constructor runs, which is fine because the base calls
            // CreatePlan only later, from SetConstData.
            this.planInfo = planInfo;
        }

        protected internal override APlanFun CreatePlan(LoginFun loginFun)
        {
            Plan = new Plan_Allround(loginFun, planInfo);
            return Plan;
        }

        public void SelectStateChange(TableLocation selectLocation)
        {
            // Forwards the clicked table location to the plan.
            Plan.SelectStateChange(selectLocation);
        }

        public void CancelAllSelect()
        {
            Plan.CancelAllSelect();
        }
    }
}
