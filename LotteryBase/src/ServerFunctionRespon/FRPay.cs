/*
 * Parses a pay response into the new expiry time, level and point.
 */
using System;
using LotteryBase.ServerFunctionCall;

namespace LotteryBase.ServerFunctionRespon
{
    class FRPay : AFunRespon
    {
        public DateTime Duetime { get; }
        public int Level { get; }
        public int Point { get; }


        public FRPay(ServerRespon serRes)
            : base(serRes)
        {
            // Unlike the login and heartbeat responses, this one reads no server time, so the
            // ProofreadTime offset is left unchanged.
            Duetime = DateTime.Parse(this["duetime"] + "");
            Level = GetInt32("level");
            Point = GetInt32("point");
        }
    }
}
