/*
 * Advances lottery issue numbers by a count and pads them to a fixed digit width. APhaseAdd sends
 * the next-issue and string variants through the abstract AddPhase and then through PhaseToString.
 * PhaseAdd_Infinite just adds, while PhaseAdd_Norm wraps the result back into the range from
 * startPhase to MaxPhase.
 */
namespace LotteryBase.Achieve
{
    #region 期号加法抽象
    /// <summary>
    /// 期号加法抽象
    /// </summary>
    public abstract class APhaseAdd : IPhaseAdd
    {
        #region 字段与构造函数区
        /// <summary>
        /// 期号位数
        /// </summary>
        private int phaseCount;
        public APhaseAdd(int phaseCount)
        {
            this.phaseCount = phaseCount;
        }
        #endregion

        /// <summary>
        /// 期号补齐
        /// </summary>
        /// <param name="phase">期号(int格式)</param>
        /// <returns></returns>
        public string PhaseToString(int phase)
        {
            // Pads with leading zeros to phaseCount digits but never truncates: with phaseCount 3,
            // 7 becomes 007 and 1234 stays 1234.
            return phase.ToString().PadLeft(phaseCount, '0');
        }

        public int CalcNextPhase(int nowPhaseInt)
        {
            return AddPhase(nowPhaseInt, 1);
        }

        public string CalcNextPhaseSt(int nowPhaseInt)
        {
            return AddPhaseSt(nowPhaseInt, 1);
        }

        public string AddPhaseSt(int nowPhaseInt, int addCount)
        {
            return PhaseToString(AddPhase(nowPhaseInt, addCount));
        }

        public abstract int AddPhase(int nowPhaseInt, int addCount);
    }
    #region 期号加法 - 无限 PhaseAdd_Infinite

    /// <summary>
    /// 期号加法 - 无限
    /// </summary>
    class PhaseAdd_Infinite : APhaseAdd
    {
        public PhaseAdd_Infinite(int phaseCount) : base(phaseCount)
        {
        }
        public override int AddPhase(int nowPhaseInt, int addCount)
        {
            nowPhaseInt = nowPhaseInt + addCount;
            return nowPhaseInt;
        }
    }
    #endregion

    #region 期号加法_正常期号 PhaseAdd_Norm
    /// <summary>
    /// 期号加法 - 普通
    /// </summary>
    class PhaseAdd_Norm : APhaseAdd
    {
        /// <summary>
        /// 最大期
        /// </summary>
        private int MaxPhase;
        /// <summary>
        /// 起始期
        /// </summary>
        private int startPhase;
        /// <summary>
        /// 起始期、最大期之间的差值
        /// </summary>
        private int startPhaseDeviant;

        public PhaseAdd_Norm(int phaseCount,int maxPhase,int startPhase) : base(phaseCount)
        {
            MaxPhase = maxPhase;
            this.startPhase = startPhase;
            // Length of one cycle: with start 1 and max 120 it is 120, so one subtraction maps 121
            // back to 1.
            startPhaseDeviant = MaxPhase + 1 - startPhase;
        }

        public override int AddPhase(int nowPhaseInt, int addCount)
        {
            nowPhaseInt += addCount;
            // Repeats until the value is in range, so an addCount spanning several cycles still
            // works: 119 plus 3 gives 122, then 2. This relies on startPhase not exceeding
            // MaxPhase, which keeps the step positive.
            while (nowPhaseInt > MaxPhase)
                nowPhaseInt -= startPhaseDeviant;
            // Handles a negative addCount the same way: 1 minus 2 gives -1, then 119.
            while (nowPhaseInt < startPhase)
                nowPhaseInt += startPhaseDeviant;
            return nowPhaseInt;
        }
    }
    #endregion
    #endregion
}
