/*
 * Keeps one process-wide offset between the local clock and the server's Unix time, set from login
 * and heartbeat responses, and shifts times by it.
 */
using System;

namespace LotteryBase.ServerFunction
{
    public static class ProofreadTime
    {
        static Int32 _interval;
        static Int32 timestamp;

        internal static void SetServerTime(Int32 timestamp_)
        {
            timestamp = timestamp_;
            if (timestamp == 0)
                _interval = 0;
            else
                _interval = GetTimestamp() - timestamp_;
        }

        public static DateTime Proofread(DateTime oldTime)
        {
            return oldTime.AddSeconds(_interval);
        }
        private static int GetTimestamp()
        {
            return Convert.ToInt32((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }
    }

}
