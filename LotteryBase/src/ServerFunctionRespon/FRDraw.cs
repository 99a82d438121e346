/*
 * Parses a select_draw response, in which each line holds one draw, into a list of Draw objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBase;
using LotteryBase.ServerFunctionCall;

namespace LotteryBase.ServerFunctionRespon
{
    class FRDraw : AFunRespon
    {
        static string[] split = { "|+|" };

        public List<Draw> Draw { get; }

        public FRDraw(ServerRespon serRes, ILotteryFeature feature)
            :base(serRes)
        {
            Draw = new List<Draw>();
            string dataStr = this["data"] + "";

            // Splitting on both CR and LF leaves an empty entry between each \r\n pair, and the
            // loop skips those entries.
            var dataArr = dataStr.Split("\r\n".ToCharArray());
            for (int i = 0; i < dataArr.Length; i++)
            {
                if (dataArr[i] == "")
                {
                    continue;
                }
                // Empty fields are dropped, so a line needs at least five non-empty |+| fields or
                // it throws. Any extra fields are ignored.
                var items = dataArr[i].Split(split, StringSplitOptions.RemoveEmptyEntries);
                if (items.Length < 5)
                    throw new Exception("获取最新开奖数据错误！");
                this.Draw.Add(new Draw(items[0], items[1],items[2],items[3], Convert.ToInt32(items[4]), feature));
            }
            // Reverses the list in place, so the last line of the response comes first.
            Draw.Reverse();
        }

    }
}
