/*
 * Parses a newestdraw response. A single string is split on "| |" into the latest draw (fields one
 * to five) and the next draw's base info (fields six to eight).
 */
using System;
using LotteryBase;
using LotteryBase.ServerFunctionCall;

namespace LotteryBase.ServerFunctionRespon
{
    class FRNewDraw : AFunRespon
    {
        static string[] split = { "| |" };
        public Draw Draw { get; }
        public DrawBase Next { get; }

        public string[] dataArr { get; }

        public FRNewDraw(ServerRespon serRes, ILotteryFeature feature)
            : base(serRes)
        {
            string dataStr = this["data"] + "";

            dataArr = dataStr.Split(split, StringSplitOptions.RemoveEmptyEntries);
            // Empty fields are dropped before counting, so a blank field shifts the later ones.
            // Fewer than eight fields throws, and extra fields are ignored.
            if (dataArr.Length < 8)
                throw new Exception("获取最新开奖数据错误！");
            // The fifth field must parse as an Int32.
            this.Draw = new Draw(dataArr[0], dataArr[1], dataArr[2], dataArr[3], Convert.ToInt32(dataArr[4]), feature);
            this.Next = new DrawBase( dataArr[5], dataArr[6], dataArr[7]);
        }
    }
}
