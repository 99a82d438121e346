/*
 * Acquisition contract that gives the newest draw and the most recent count draws.
 */
using System.Collections.Generic;

namespace LotteryBase
{
    //采集类接口
    public interface IAcquisition
    {
        NewDraw Newest();    //返回最新一期的结果
        List<Draw> Lately(int count); //返回最近几期的结果
    }
}
