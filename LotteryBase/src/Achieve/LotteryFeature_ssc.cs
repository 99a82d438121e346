/*
 * SSC feature: five single-character numbers per draw, placeholder "0,0,0,0,0", and random draws
 * from RandSSC.
 */
using System;

namespace LotteryBase.Achieve
{
    class LotteryFeature_ssc : ALotteryFeature
    {
        public LotteryFeature_ssc(LotteryInfo lotteryInfo)
            :base(lotteryInfo,5, "0,0,0,0,0")
        {
        }

        public override string GetRandDraw(int randseed)
        {
            return LotteryRandom.RandSSC.GetRand(randseed, 5, ",", 0, false);
        }

        public override string[] SplitDraw(string draw)
        {
            // Commas are removed rather than split on, so "1,2,3,4,5" and "12345" both give five
            // one-character parts. Only the total length is checked, so "12,3,4,5" also passes.
            draw = draw.Replace(",", "");
            if (draw.Length != 5)
                throw new Exception("开奖号错误!");

            string[] nums = new string[5];
            for (int i = 0; i < nums.Length; i++)
            {
                nums[i] = draw[i].ToString();
            }
            return nums;
        }
    }
}
