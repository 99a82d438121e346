/*
 * Predicts the next draw time from the current one using a daily window. Inside the window it adds
 * the minutes returned by the interval delegate and forces the seconds to those of the start time.
 * When the current time is at or after the end minute, or before the start, it jumps to the start
 * time of the same or the next day.
 */
using System;

namespace LotteryBase
{
    public class DrawTimeCalc
    {
        private DrawTimeInfo.GetDrawIntervalDelegate DrawIntervalAction;

        private DateTime startTime;

        private DateTime endTime;

        /// <summary>
        /// Seconds of the start time, so interval steps land on that same second.
        /// </summary>
        private int SecondOffset;

        /// <summary>
        /// 开始和结束时间差是否大于一天 即：开始17:50结束次日02:30 是true 开始17:50结束当日02:30 是false
        /// </summary>
        private bool morethanDay;

        public DrawTimeCalc(DrawTimeInfo drawTimeInfo)
        {
            DrawIntervalAction = drawTimeInfo.GetDrawInterval;
            startTime = drawTimeInfo.StartTime;
            SecondOffset = this.startTime.Second;
            endTime = drawTimeInfo.EndTime;
            morethanDay = drawTimeInfo.MorethanDay;
        }

        /// <summary>
        /// 计算下期开奖时间
        /// </summary>
        /// <param name="drawTime">当前期开奖时间</param>
        /// <returns>下期开奖时间</returns>
        public string CalcTime(DateTime drawTime)
        {
            string newDate;
            bool newDateFlag = IsToStartTime(drawTime);
            if (newDateFlag)
            {
                //17点以前是当天 17点以后是第二天
                if (drawTime.Hour >= 17)
                    if (!morethanDay) drawTime = drawTime.AddDays(1);
                newDate = new DateTime(drawTime.Year, drawTime.Month, drawTime.Day,
                     startTime.Hour, startTime.Minute, startTime.Second).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // The delegate receives the current draw time and returns the interval in minutes,
                // so the interval can vary by time of day.
                drawTime = drawTime.AddMinutes(DrawIntervalAction(drawTime));
                // Replaces the seconds with SecondOffset; for example 10:05:07 plus 10 minutes is
                // 10:15:07, and with an offset of 30 it becomes 10:15:30.
                newDate = drawTime.AddSeconds(SecondOffset - drawTime.Second).ToString("yyyy-MM-dd HH:mm:ss");
            }
            return newDate;
        }

        private bool IsToStartTime(DateTime drawTime)
        {
            //到下次开奖时间或者大于下次开奖时间 则取这天开始开奖时间 生成下一期的计算
            bool result;

            // In the end hour, minutes at or past the end minute count as finished and earlier
            // minutes are still inside; no other test runs for that hour.
            if (drawTime.Hour == endTime.Hour)
            {
                if (drawTime.Minute >= endTime.Minute)
                    result = true;
                else result = false;
            }
            else
            {
                // In the start hour, minutes before the start minute lie outside the window.
                if (drawTime.Hour == startTime.Hour && drawTime.Minute < startTime.Minute)
                    result = true;
                else
                {
                    if (morethanDay)
                    {
                        // For a window crossing midnight, only the hours strictly between end and
                        // start lie outside; for example end 02:30 and start 17:50 put 03:00 to
                        // 16:59 outside.
                        if (drawTime.Hour > endTime.Hour && drawTime.Hour < startTime.Hour)
                            result = true;
                        else result = false;
                    }
                    else
                    {
                        // For a same-day window, hours after the end or before the start lie
                        // outside; for example start 09:00 and end 23:00 put 00:00 to 08:59
                        // outside.
                        if (drawTime.Hour > endTime.Hour || drawTime.Hour < startTime.Hour)
                            result = true;
                        else result = false;
                    }
                }

            }

            return result;

        }

    }
}
