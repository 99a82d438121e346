namespace LotteryBase.Plan
{
    /// <summary>
    /// 平刷计划 公式号存于配置 重启后保留
    /// </summary>
    public class Plan_FlatBrush : APlan
    {
        public readonly PlanInfo_FlatBrush planInfo;
        private readonly AConfig config;
        private int formula;

        public Plan_FlatBrush(PlanInfo_FlatBrush planInfo, AConfig config) : base(planInfo)
        {
            this.planInfo = planInfo;
            this.config = config;
            int.TryParse(config.Read("plan", "formula", "1"), out formula);
        }

        public void ChangeFormula(int formula)
        {
            this.formula = formula;
            config.Write("plan", "formula", formula.ToString());
        }

        public override string this[string name] => GetPlanText(planInfo.CalcName, planInfo.CalcShowName, formula, planInfo.ForgedProba);
    }
}
