using System;
using System.Collections.Generic;

namespace LotteryBase.Plan
{
    /// <summary>
    /// 一字平行通用计划 每个周期按种子取一码 周期内开出即中 满期未开为挂 开奖不足为等开
    /// </summary>
    public abstract class APlan
    {
        private readonly PlanInfo info;
        private readonly List<Draw> draws = new List<Draw>();
        private int phaseCount;

        /// <summary>
        /// 计划员
        /// </summary>
        public string PlanerName { get; set; } = "";

        /// <summary>
        /// 按计划名取计划文本
        /// </summary>
        public abstract string this[string name] { get; }

        protected APlan(PlanInfo planInfo)
        {
            info = planInfo;
            SetPhaseCount(planInfo.PhaseCount);
        }

        public void SetPhaseCount(int count)
        {
            if (count < 1) throw new Exception("计划期数不能小于1");
            phaseCount = count;
        }

        public void AddDraw(Draw draw)
        {
            lock (draws) draws.Add(draw);
        }

        public void SetDraws(List<Draw> draws)
        {
            lock (this.draws)
            {
                this.draws.Clear();
                this.draws.AddRange(draws);
            }
        }

        /// <summary>
        /// 计算计划文本 每周期一行 只留最后LineCount行
        /// </summary>
        /// <param name="forgedProba">未中周期显示为中的概率(百分比)</param>
        protected string GetPlanText(string calcName, string showName, int formula, int forgedProba)
        {
            var feature = info.LotteryFeature;
            var lines = new List<string>();
            lock (draws)
            {
                //prev为周期前一期 周期覆盖其后phaseCount期
                for (int prev = 0; prev < draws.Count;)
                {
                    int seed = Mix(draws[prev].Rand, info.PlanValue, Utility.StringToRand(calcName), Utility.StringToRand(PlanerName), formula);
                    string num = feature.SplitDraw(feature.GetRandDraw(seed))[0];
                    int end = Math.Min(prev + 1 + phaseCount, draws.Count);
                    int hit = prev + 1;
                    while (hit < end && !draws[hit].Nums.Contains(num)) hit++;
                    string result;
                    if (hit < end) result = draws[hit].PhasePlan + "期中";
                    else if (end - prev <= phaseCount) result = "等开";
                    else
                    {
                        result = "挂";
                        var rand = new Random(unchecked(seed + 1));
                        if (rand.Next(100) < forgedProba)
                        {
                            hit = prev + 1;
                            num = draws[hit].Nums[rand.Next(draws[hit].Nums.Length)];
                            result = draws[hit].PhasePlan + "期中";
                        }
                    }
                    string phases = feature.CalcPhase(draws[prev].PhaseSeve, 1);
                    if (phaseCount > 1) phases += "-" + feature.CalcPhase(draws[prev].PhaseSeve, phaseCount);
                    lines.Add(phases + "期 " + showName + "【" + num + "】" + result);
                    if (result == "等开") break;
                    prev = hit < end ? hit : end - 1;
                }
            }
            if (info.LineCount > 0 && lines.Count > info.LineCount)
                lines.RemoveRange(0, lines.Count - info.LineCount);
            return string.Join("\r\n", lines);
        }

        private static int Mix(params int[] values)
        {
            int seed = 0;
            foreach (var v in values) seed = unchecked((seed ^ v) * 16777619);
            return seed;
        }
    }
}
