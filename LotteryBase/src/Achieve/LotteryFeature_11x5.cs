/*
 * Eleven-choose-five feature: five numbers per draw, placeholder "01,02,03,04,05", and random
 * draws from Rand11x5.
 */
namespace LotteryBase.Achieve
{
    /// <summary>
    /// 11选5中奖号码处理器
    /// </summary>
    class LotteryFeature_11x5 : ALotteryFeature
    {
        public LotteryFeature_11x5(LotteryInfo lotteryInfo)
            :base(lotteryInfo,5, "01,02,03,04,05")
        {
        }

        public override string GetRandDraw(int randseed)
        {
            return LotteryRandom.Rand11x5.GetRand(randseed, 5, ",", 2, false);
        }
    }
}
