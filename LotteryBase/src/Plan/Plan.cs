using System;

namespace LotteryBase.Plan
{
    /// <summary>
    /// 出号机计划 按计划显示名取同位置的计划名计算
    /// </summary>
    public class Plan : APlan
    {
        private readonly PlanInfo_Allround planInfo;

        public Plan(PlanInfo_Allround planInfo) : base(planInfo)
        {
            this.planInfo = planInfo;
        }

        public override string this[string name]
        {
            get
            {
                foreach (var item in planInfo.CalcShowNameTable)
                    if (item.Value == name)
                        return GetPlanText(planInfo.CalcNameTable.Peek(item.Key), name, 0, 0);
                throw new Exception("没有该计划:" + name);
            }
        }
    }
}
