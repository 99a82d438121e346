/*
 * Bundles a lottery's phase and timing settings with its calculators and identifiers, and derives
 * the next draw's date, phase and time from the current draw. The constructor builds DrawTimeCalc
 * from the same DrawTimeInfo it stores, so both describe one timetable.
 */
namespace LotteryBase
{
    public class LotteryInfo
    {
        public PhaseCalcInfo PhaseCalcInfo { get; }

        public DrawTimeInfo DrawTimeInfo { get; }

        public IPhaseCalc PhaseCalc { get; }

        public DrawTimeCalc DrawTimeCalc { get; }

        public LotteryClass LotteryClass { get; }

        public string Logogram { get; }

        public LotteryType LotteryType { get; }

        public int SoftId { get; }


        public LotteryInfo(PhaseCalcInfo phaseCalcInfo, DrawTimeInfo drawTimeInfo, IPhaseCalc phaseCalc,
            LotteryClass LotteryClass, int softId, string logogram, LotteryType lotteryType)
        {
            this.PhaseCalcInfo = phaseCalcInfo;
            this.DrawTimeInfo = drawTimeInfo;
            this.PhaseCalc = phaseCalc;
            this.DrawTimeCalc = new DrawTimeCalc(drawTimeInfo);
            this.LotteryClass = LotteryClass;
            this.SoftId = softId;
            this.Logogram = logogram;
            this.LotteryType = lotteryType;
        }
        /// <summary>
        /// 计算出下一段的开奖基础信息
        /// </summary>
        /// <returns></returns>
        public DrawBase CalcNextDraw(Draw nowDraw)
        {
            // DrawTimeSt is parsed again rather than reading DrawTime, so a later change to either
            // one changes which value is used here.
            var time = System.DateTime.Parse(nowDraw.DrawTimeSt);
            //计算下期开奖时间
            string drawTime = DrawTimeCalc.CalcTime(time);
            //计算出概要日期
            string date = drawTime.Remove(10).Replace("-", "");
            //计算出概要期号
            string phaseSeve = PhaseCalc.SeveToPlan.ToInput(PhaseCalc.PhaseAdd.CalcNextPhaseSt(nowDraw.PhaseInt));
            //获得开奖基本数据
            var drawBase = new DrawBase(date, phaseSeve, drawTime);
            return drawBase;
        }
    }
}
