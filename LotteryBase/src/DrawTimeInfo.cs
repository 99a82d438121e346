/*
 * Describes a lottery's daily draw window: its start, its end, whether the end falls on the day
 * after the start, and a delegate that gives the minutes between draws at a given time.
 */
using System;

namespace LotteryBase
{
    public class DrawTimeInfo
    {
        //开始时间
        public DateTime StartTime { get; }
        //结束时间
        public DateTime EndTime { get; }
        /// <summary>
        /// 开始和结束时间差是否大于一天 即：开始17:50结束次日02:30 是true 开始17:50结束当日02:30 是false
        /// </summary>
        public bool MorethanDay { get; }
        /// <summary>
        /// 开奖时间间隔 单位分钟
        /// </summary>
        public GetDrawIntervalDelegate GetDrawInterval { get; }
        public delegate int GetDrawIntervalDelegate(DateTime drawTime);

        /// <summary>
        /// Wraps a fixed interval in a delegate that ignores its argument.
        /// </summary>
        public DrawTimeInfo(int drawInterval, DateTime startTime, DateTime endTime) : this(new GetDrawIntervalDelegate((DateTime a) => { return drawInterval; }), startTime, endTime)
        { }

        public DrawTimeInfo(GetDrawIntervalDelegate drawIntervalAction, DateTime startTime, DateTime endTime)
        {
            GetDrawInterval = drawIntervalAction;
            this.StartTime = startTime;
            this.EndTime = endTime;
            // Only the day of the month is compared, so a window crossing midnight needs an end
            // time dated one day after the start; a start on the 31st with an end on the 1st of
            // the next month also gives true.
            MorethanDay = startTime.AddDays(1).Day == endTime.Day;
        }
    }
}
