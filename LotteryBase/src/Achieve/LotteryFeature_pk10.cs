/*
 * PK10 feature: ten numbers per draw, placeholder "01" to "10" in order, and random draws from
 * RandPK10 without a trailing flag argument.
 */
namespace LotteryBase.Achieve
{
    class LotteryFeature_pk10 : ALotteryFeature
    {
        public LotteryFeature_pk10(LotteryInfo lotteryInfo)
            : base(lotteryInfo, 10, "01,02,03,04,05,06,07,08,09,10")
        {
        }

        public override string GetRandDraw(int randseed)
        {
            return LotteryRandom.RandPK10.GetRand(randseed, 10, ",", 2);
        }
    }
}
