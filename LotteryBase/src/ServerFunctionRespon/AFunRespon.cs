/*
 * Base for response wrappers. It holds the raw ServerRespon, exposes its values by key or index,
 * and adds an integer reader.
 */
using System;
using LotteryBase.ServerFunctionCall;

namespace LotteryBase.ServerFunctionRespon
{
    public abstract class AFunRespon
    {
        public ServerRespon Data { get; }

        public AFunRespon(ServerRespon serRes)
        {
            Data = serRes;
        }

        public SDataValue this[string key]
        {
            get { return Data[key]; }
        }
        public SDataValue this[int index]
        {
            get { return Data[index]; }
        }

        protected int GetInt32(string key)
        {
            // Appending "" turns the value into a string. An empty result reads as 0; anything
            // else must parse as an Int32, or Convert throws.
            string tmp = Data[key] + "";
            if (tmp == "") return 0;
            else return Convert.ToInt32(tmp);
        }
    }
}
