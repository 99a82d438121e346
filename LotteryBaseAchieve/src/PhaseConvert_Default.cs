/*
 * Serves as the fallback conversion: it checks nothing, passes the phase through unchanged for
 * default and date-removed output, and throws for date-head and head-removed output.
 */
using System;

namespace LotteryBase.Achieve {
    internal class PhaseConvert_Default : APhaseConvert {
        public PhaseConvert_Default(PhaseFormat phaseFormatOutput, int phaseCount) : base(phaseFormatOutput, phaseCount) { }

        /// <summary>
        /// Any string, even an empty one, passes here.
        /// </summary>
        protected override void FormatCheck(string phase) {
            return;
        }

        protected override string ToDateHead(string phase) {
            throw new Exception("无法转换期号格式");
        }

        protected override string ToDefault(string phase) {
            return phase;
        }

        protected override string ToRemoveDate(string phase) {
            return phase;
        }

        protected override string ToRemoveHead(string phase) {
            throw new Exception("无法转换期号格式");
        }
    }
}
