/*
 * K3 feature: three numbers per draw, placeholder "0,0,0", and random draws from RandK3 for the
 * given seed.
 */
namespace LotteryBase.Achieve
{
    class LotteryFeature_k3 : ALotteryFeature
    {
        public LotteryFeature_k3(LotteryInfo lotteryInfo)
            :base(lotteryInfo,3, "0,0,0")
        {
        }

        public override string GetRandDraw(int randseed)
        {
            return LotteryRandom.RandK3.GetRand(randseed, 3, ",", 0, false);
        }
    }
}
