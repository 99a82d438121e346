/*
 * Maps each supported LotteryType to a LotteryInfo. One switch picks a lottery class, a
 * phase-calculation setting and a draw-time window. A PhaseCalc is then built from that same phase
 * setting and bundled with the caller's softId and a lowercase short name. The switch only fills
 * local variables and construction happens once after it, so every case must assign lotteryClass,
 * phaseCalcInfo and drawTimeInfo or the method will not compile. Types without a case reach the
 * default branch and throw, and nothing is cached, so each call builds fresh objects.
 */
using System;

namespace LotteryBase.Achieve
{
    #region 彩种工厂 - LotteryFactory
    /// <summary>
    /// 彩种工厂
    /// </summary>
    internal static class LotteryFactory
    {
        #region  方法区
        /// <summary>
        /// 彩种工厂 - 获取彩种信息
        /// </summary>
        /// <param name="lottery"></param>
        /// <param name="softId"></param>
        /// <returns></returns>
        public static LotteryInfo GetObject(LotteryType lottery, int softId)
        {
            LotteryInfo lotteryInfo;
            PhaseCalcInfo phaseCalcInfo;
            DrawTimeInfo drawTimeInfo;
            LotteryClass lotteryClass;
            // The short name defaults to the enum member name in lowercase, e.g. LotteryType.JSK3
            // gives "jsk3"; a case may overwrite it before construction.
            string logogram = lottery.ToString().ToLower();
            // Cases are grouped under region titles, but the title does not decide the class: each
            // case sets lotteryClass itself, e.g. xglhc under PCEgg uses PcEgg while ssc_1100
            // under SSC uses SC28.
            switch (lottery)
            {
                #region JSK3
                case LotteryType.JSK3:
                    lotteryClass = LotteryClass.K3;
                    // Two forms of PhaseCalcInfo appear in this switch: four arguments with
                    // PhaseFormat.RemoveDate, or a single integer as in jsk3_1000, speed5, speed10
                    // and xygfc.
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 82, 1);
                    // DateTime.Parse reads these strings with the current culture's rules, so
                    // every case relies on the machine culture accepting this year-month-day
                    // layout; a culture that rejects it makes the parse throw.
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-11-02 08:40:00"), DateTime.Parse("2017-11-02 22:10:00"));
                    break;
                case LotteryType.jsk3_100:
                    lotteryClass = LotteryClass.K3;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 120, 1);
                    // Unlike the other cases, this type passes a function of the draw time in
                    // place of a fixed first value, so that value can change through the day.
                    drawTimeInfo = new DrawTimeInfo((drawTime) =>
                    {
                        // Hours 3 through 21 return 10 and hours 0-2 and 22-23 return 5; e.g. a
                        // draw at 21:55 gives 10, one at 22:00 gives 5 and one at 01:30 gives 5.
                        if (drawTime.Hour > 2 && drawTime.Hour < 22)
                            return 10;
                        else
                            return 5;
                    }, DateTime.Parse("2017-10-07 10:00:00")
                    , DateTime.Parse("2017-10-08 01:55:00"));
                    break;
                case LotteryType.jsk3_1000:
                    lotteryClass = LotteryClass.K3;
                    phaseCalcInfo = new PhaseCalcInfo(7);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-11-02 11:12:00"), DateTime.Parse("2017-11-02 22:42:00"));
                    break;
                case LotteryType.jsk3_1700:
                    lotteryClass = LotteryClass.K3;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 72, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-11-02 09:42:00"), DateTime.Parse("2017-11-02 21:32:00"));
                    break;
                case LotteryType.jsk3_18000:
                    lotteryClass = LotteryClass.K3;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 96, 1);
                    // The end value falls on the day after the start, unlike the same-day windows
                    // around it, so this window spans midnight; jsk3_100 and mlaft do the same.
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-11-02 10:10:00"), DateTime.Parse("2017-11-03 02:00:00"));
                    break;
                case LotteryType.jsk3_19000:
                    lotteryClass = LotteryClass.K3;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 84, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-11-02 09:10:00"), DateTime.Parse("2017-11-02 23:00:00"));
                    break;
                // These three types fall through to one shared configuration, so changing it
                // changes all three; give a type its own case before tuning it alone.
                case LotteryType.jsk3_1100:
                case LotteryType.jsk3_1400:
                case LotteryType.jsk3_2200:
                    lotteryClass = LotteryClass.K3;
                    phaseCalcInfo = new PhaseCalcInfo(4, PhaseFormat.RemoveDate, 1440, 0);
                    // A first value of 1 with a window from 0:00 to 23:59 of a single day is the
                    // same pattern used by speed10 and ssc_1100.
                    drawTimeInfo = new DrawTimeInfo(1
                        , DateTime.Parse("2018-03-27 0:00:00"), DateTime.Parse("2018-03-27 23:59:00"));
                    break;
                #endregion

                #region Speed
                case LotteryType.speed5:
                    lotteryClass = LotteryClass.PK10;
                    phaseCalcInfo = new PhaseCalcInfo(6);
                    drawTimeInfo = new DrawTimeInfo(5
                        , DateTime.Parse("2017-09-25 09:07:00"), DateTime.Parse("2017-09-25 23:57:00"));
                    break;
                case LotteryType.mlaft:
                    lotteryClass = LotteryClass.PK10;
                    // An explicit short name keeps this value independent of the enum member's
                    // spelling; here it equals the lowercased name anyway.
                    logogram = "mlaft";
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 180, 1);
                    drawTimeInfo = new DrawTimeInfo(5
                        , DateTime.Parse("2017-09-25 13:09:00"), DateTime.Parse("2017-09-26 04:04:00"));
                    break;
                case LotteryType.speed10:
                    lotteryClass = LotteryClass.PK10;
                    logogram = "speed10";
                    phaseCalcInfo = new PhaseCalcInfo(8);
                    drawTimeInfo = new DrawTimeInfo(1
                        , DateTime.Parse("2018-03-27 0:00:00"), DateTime.Parse("2018-03-27 23:59:00"));
                    break;
                #endregion

                #region SC28
                case LotteryType.esf:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 82, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-09-22 08:39:00"), DateTime.Parse("2017-09-22 22:09:00"));
                    break;
                case LotteryType.klsf:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 80, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-05-25 08:50:00"), DateTime.Parse("2017-05-25 22:00:00"));
                    break;
                case LotteryType.tx3d:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 82, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2018-03-26 08:58:00"), DateTime.Parse("2018-03-26 22:28:00"));
                    break;
                case LotteryType.xygfc:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(6);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2018-03-14 09:10:00"), DateTime.Parse("2018-03-14 23:50:00"));
                    break;
                case LotteryType.xyssc:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 87, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-06-05 08:29:00"), DateTime.Parse("2017-06-05 22:49:00"));
                    break;
                case LotteryType.fc3d:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 81, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-06-05 08:39:00"), DateTime.Parse("2017-06-05 21:59:00"));
                    break;
                case LotteryType.nhssc:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 84, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-06-05 08:45:00"), DateTime.Parse("2017-06-05 22:35:00"));
                    break;
                case LotteryType.mlsc28:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(3, PhaseFormat.RemoveDate, 78, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2018-03-13 09:38:00"), DateTime.Parse("2018-03-13 22:28:00"));
                    break;
                #endregion

                #region PCEgg
                case LotteryType.xglhc:
                    lotteryClass = LotteryClass.PcEgg;
                    phaseCalcInfo = new PhaseCalcInfo(2, PhaseFormat.RemoveDate, 84, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-03-27 09:10:00"), DateTime.Parse("2017-03-27 23:00:00"));
                    break;
                case LotteryType.wfssc:
                    lotteryClass = LotteryClass.PcEgg;
                    phaseCalcInfo = new PhaseCalcInfo(2, PhaseFormat.RemoveDate, 87, 1);
                    drawTimeInfo = new DrawTimeInfo(10
                        , DateTime.Parse("2017-04-10 08:35:00"), DateTime.Parse("2017-04-10 22:55:00"));
                    break;
                #endregion

                #region SSC
                // Listed under SSC but classed as SC28, with the same phase and draw settings as
                // the jsk3_1100 group.
                case LotteryType.ssc_1100:
                    lotteryClass = LotteryClass.SC28;
                    phaseCalcInfo = new PhaseCalcInfo(4, PhaseFormat.RemoveDate, 1440, 0);
                    drawTimeInfo = new DrawTimeInfo(1
                        , DateTime.Parse("2018-03-27 0:00:00"), DateTime.Parse("2018-03-27 23:59:00"));
                    break;
                #endregion

                // Any type without a case, including a newly added enum member, ends here, and the
                // message ends with that type's name.
                default: throw new Exception("未处理的Lottery类型" + lottery);
            }
            //
            PhaseCalc PhaseCalc = new PhaseCalc(phaseCalcInfo);
            // The PhaseCalc was built from the same phaseCalcInfo instance that LotteryInfo also
            // receives, so both work from one phase setting; softId and the enum value pass
            // through unchanged.
            lotteryInfo = new LotteryInfo(phaseCalcInfo
                , drawTimeInfo
                , PhaseCalc
                , lotteryClass
                , softId
                , logogram
                , lottery
                );
            //
            return lotteryInfo;
        }
        #endregion
    }
    #endregion
}
