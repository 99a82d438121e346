/*
 * Adds fetching the latest count draws, counting back from the newest, to IAcquApiBase.
 */
using System.Collections.Generic;

namespace LotteryBase.Acquisition
{
    /// <summary>
    /// 从最新的一期往前返回开奖号码
    /// </summary>
    public interface IAcquApiLately : IAcquApiBase
    {
        List<Draw> GetLatelyDraw(int count);
    }
}
