/*
 * Maps a LotteryInfo to the ILotteryFeature for its LotteryClass, and defines the base class those
 * features share. ALotteryFeature keeps the lottery info, the count of numbers per draw and a
 * fixed placeholder draw. To advance a phase, it converts the phase to an integer through
 * SeveToPlan and passes that to PhaseAdd.AddPhaseSt.
 */
using LotteryBase;
using LotteryBase.Achieve;
using LotteryBase.Acquisition;
using System;

namespace LotteryBase.Achieve
{
    public static class LotteryFeatureFactory
    {
        public static ILotteryFeature GetObject(LotteryInfo lotteryInfo)
        {
            ILotteryFeature result;
            // Only four classes are handled. SC28, PcEgg and any other value reach the default
            // branch, which throws with the class in the message.
            switch (lotteryInfo.LotteryClass)
            {
                case LotteryClass.SSC:
                    result = new LotteryFeature_ssc(lotteryInfo);
                    break;
                case LotteryClass.PK10:
                    result = new LotteryFeature_pk10(lotteryInfo);
                    break;
                case LotteryClass.K3:
                    result = new LotteryFeature_k3(lotteryInfo);
                    break;
                case LotteryClass.S11X5:
                    result = new LotteryFeature_11x5(lotteryInfo);
                    break;
                default:
                    throw new Exception("未处理的lotteryClass类型" + lotteryInfo.LotteryClass);
            }
            return result;
        }
    }

    abstract class ALotteryFeature : ILotteryFeature
    {
        string emptyDraw;

        public LotteryInfo LotteryInfo { get; }

        public int DrawNumCount { get; }

        public ALotteryFeature(LotteryInfo lotteryInfo, int drawNumCount, string emptyDraw)
        {
            this.LotteryInfo = lotteryInfo;
            this.DrawNumCount = drawNumCount;
            this.emptyDraw = emptyDraw;
        }

        public string CalcPhase(string phase, int count)
        {
            // The conversion runs first because AddPhaseSt takes an integer phase; the string it
            // returns is the result.
            return LotteryInfo.PhaseCalc.PhaseAdd.AddPhaseSt(
                LotteryInfo.PhaseCalc.SeveToPlan.ToOutput_Int(phase), count);
        }

        public string GetEmptyDraw()
        {
            return emptyDraw;
        }

        public virtual string[] SplitDraw(string draw)
        {
            string[] nums = draw.Split(new char[] { ',' });
            // A draw must split into exactly DrawNumCount parts. For a five-number lottery
            // "01,02,03" throws, while "1,,2,3,4" passes because empty parts are counted.
            if (nums.Length != DrawNumCount)
                throw new Exception("开奖号错误!");
            return nums;
        }

        public abstract string GetRandDraw(int randseed);
    }
}
