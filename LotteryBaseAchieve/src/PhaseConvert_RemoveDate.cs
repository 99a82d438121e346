/*
 * Reuses the fallback conversions, but trims date-removed output to the trailing phaseCount
 * characters.
 */
namespace LotteryBase.Achieve {
    internal class PhaseConvert_RemoveDate : PhaseConvert_Default {
        public PhaseConvert_RemoveDate(PhaseFormat phaseFormatOutput, int phaseCount) : base(phaseFormatOutput, phaseCount) { }

        protected override string ToRemoveDate(string phase) {
            // With "240105" and phaseCount 3, this keeps "105".
            return phase.Substring(phase.Length - phaseCount);
        }
    }
}
