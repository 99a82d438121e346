/*
 * Phase-numbering settings that cannot change after construction. The public constructors choose
 * between an Infinite mode and a Norm mode; Norm takes a maximum phase, a summary format and a
 * first phase. Both fix the plan format to RemoveDate.
 */
namespace LotteryBase
{
    public class PhaseCalcInfo
    {
        public PhaseCalcType PhaseCalcType { get; }

        public int MaxPhase { get; }

        public PhaseFormat PhaseFormatSeve { get; }

        public PhaseFormat PhaseFormatPlan { get; }

        public int PhaseCount { get; }

        public int StartPhase { get; }

        private PhaseCalcInfo(int phaseCount, PhaseCalcType phaseCalcType, int maxPhase, PhaseFormat phaseFormatSeve, int startPhase)
        {
            this.PhaseCalcType = phaseCalcType;
            this.MaxPhase = maxPhase;
            this.PhaseFormatSeve = phaseFormatSeve;
            // The plan format does not depend on any argument.
            this.PhaseFormatPlan = PhaseFormat.RemoveDate;
            this.PhaseCount = phaseCount;
            this.StartPhase = startPhase;
        }

        /// <summary>
        /// Infinite mode stores MaxPhase 0, the Default format and first phase 1; only phaseCount
        /// comes from the caller.
        /// </summary>
        public PhaseCalcInfo(int phaseCount) : this(phaseCount, LotteryBase.PhaseCalcType.Infinite, 0, PhaseFormat.Default, 1) { }

        /// <summary>
        /// Norm mode; startPhase is 1 when omitted.
        /// </summary>
        public PhaseCalcInfo(int phaseCount, PhaseFormat phaseFormatSeve, int maxPhase, int startPhase = 1) : this(phaseCount, LotteryBase.PhaseCalcType.Norm, maxPhase, phaseFormatSeve, startPhase) { }

    }
}
