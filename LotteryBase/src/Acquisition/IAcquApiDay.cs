/*
 * Adds lists of draws for a given date or the recent day to the newest-draw query.
 */
using System;
using System.Collections.Generic;

namespace LotteryBase.Acquisition
{
    /// <summary>
    /// 按日期得到开奖 
    /// </summary>
    public interface IAcquApiDay : IAcquApiBase
    {
        List<Draw> GetDayDraw(DateTime date);

        List<Draw> GetRecentDayDraw();
    }
}
