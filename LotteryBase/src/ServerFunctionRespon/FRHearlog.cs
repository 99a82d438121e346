/*
 * Parses a heartbeat response into expiry time, level, point and token, and recalibrates the clock
 * offset.
 */
using System;
using LotteryBase.ServerFunctionCall;

namespace LotteryBase.ServerFunctionRespon
{
    class FRHearlog : AFunRespon
    {
        public DateTime Duetime { get; }
        public int Level { get; }
        public int Point { get; }
        public string Token { get; }

        int ServerTimestamp { get; }

        public FRHearlog(ServerRespon serRes)
            : base(serRes)
        {
            ServerTimestamp = GetInt32("time");
            // A missing time reads as 0, which clears the ProofreadTime offset instead of setting
            // it.
            ServerFunction.ProofreadTime.SetServerTime(this.ServerTimestamp);
            // DateTime.Parse throws when duetime is empty or not a date.
            Duetime = DateTime.Parse(this["duetime"] + "");
            Level = GetInt32("level");
            Point = GetInt32("point");
            Token = this["token"] + "";
        }
    }
}
