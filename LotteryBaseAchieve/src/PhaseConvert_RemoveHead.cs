/*
 * Converts phases laid out as a six-character date without century plus phaseCount sequence
 * characters: the check enforces that length, date-head output prefixes "20", and head-removed
 * output keeps the sequence.
 */
using System;
using System.Linq;

namespace LotteryBase.Achieve {
    internal class PhaseConvert_RemoveHead : APhaseConvert {
        public PhaseConvert_RemoveHead(PhaseFormat phaseFormatOutput, int phaseCount) : base(phaseFormatOutput, phaseCount) { }

        protected override void FormatCheck(string phase) {
            // With phaseCount 3, only 9-character phases pass.
            if (phase.Length != 6 + phaseCount)
                throw new Exception("原始期号格式错误");
        }

        protected override string ToDateHead(string phase) {
            return "20" + phase;
        }

        protected override string ToRemoveHead(string phase) {
            return phase.Substring(phase.Count() - phaseCount, phaseCount);
        }
    }
}
