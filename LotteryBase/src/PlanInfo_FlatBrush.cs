/*
 * Adds a forged hit probability to PlanInfo and accepts only an integer from 1 to 100.
 */
using System;

namespace LotteryBase
{
    /// <summary>
    /// 平刷计划附加信息
    /// </summary>
    public class PlanInfo_FlatBrush : PlanInfo
    {
        public int ForgedProba { get; }

        /// <summary>
        /// 平刷计划附加信息
        /// </summary>
        /// <param name="planInfo">计划信息</param>
        /// <param name="forgedProba">伪中奖概率</param>
        public PlanInfo_FlatBrush(PlanInfo planInfo, int forgedProba) : base(planInfo)
        {
            // Both ends are inclusive: 1 and 100 pass, while 0 and 101 throw.
            if (forgedProba < 1 || forgedProba > 100)
                throw new System.Exception("PlanInfo_F参数错误");

            ForgedProba = forgedProba;
        }
    }
}
