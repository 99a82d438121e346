/*
 * A completed draw: it adds the drawn number, a plan-form phase, a rand value, the split numbers
 * and an identity string to the date and time data of DrawBase. The < and > operators order draws
 * by calendar date, then by plan phase. == and != compare only Ident, which is the key DrawManage
 * uses to spot duplicate draws.
 */
namespace LotteryBase
{
    public class Draw : DrawBase
    {
        public string Number { get; set; }

        public int PhaseInt { get; }

        public string PhasePlan { get; }

        public int Rand { get; }

        public DrawNum Nums { get; }

        public string Ident { get; }
        /// <summary>
        /// 前期大于后期 是true
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator >(Draw left, Draw right)
        {
            // Only the calendar date counts here and the time of day is ignored, so draws on the
            // same date are ordered by PhaseInt alone.
            if (left.Date.Date != right.Date.Date)
                return left.Date.Date > right.Date.Date;
            else
                return left.PhaseInt > right.PhaseInt;
        }
        /// <summary>
        /// 前期小于后期 是true
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator <(Draw left, Draw right)
        {
            if (left.Date.Date != right.Date.Date)
                return left.Date.Date < right.Date.Date;
            else
                return left.PhaseInt < right.PhaseInt;
        }

        public static bool operator ==(Draw left, Draw right)
        {
            // Equality uses Ident alone, so draws with different dates but the same phase, number
            // and rand are equal; two nulls are equal, and null against a draw is unequal.
            return left?.Ident == right?.Ident;
        }

        public static bool operator !=(Draw left, Draw right)
        {
            return left?.Ident != right?.Ident;
        }

        public Draw(string date, string phaseSeve, string time, string number, int rand, ILotteryFeature feature) : base(date, phaseSeve, time)
        {
            // The summary phase is converted to plan form, and that text must parse as an integer
            // on the next line or the constructor throws FormatException.
            PhasePlan = feature.LotteryInfo.PhaseCalc.SeveToPlan.ToOutput(phaseSeve);
            PhaseInt = int.Parse(PhasePlan);
            Number = number;
            Rand = rand;
            Nums = new DrawNum(feature.SplitDraw(this.Number));
            // Plain concatenation with no separator, so the phase, number and rand run together in
            // one string.
            Ident = PhaseSeve + Number + Rand;
        }

        /// <summary>
        /// Rand is derived from phase plus number through Utility.StringToRand, so the same phase
        /// and number always give the same rand and Ident.
        /// </summary>
        public Draw(string date, string phase, string time, string number, ILotteryFeature feature) : this(date, phase, time, number, Utility.StringToRand(phase + number), feature)
        { }

        public override string ToString()
        {
            return base.ToString() + "\r\n" + "Number" + Number;
        }
    }
}
