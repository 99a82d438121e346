/*
 * Builds the InitData the rest of the client depends on. From the server response it reads the
 * user and draw URLs, the new-phase URL, three advert strings, the version, a pop-up URL, contact,
 * an update message and pay info. The appid, lottery feature and web visitor are not read from the
 * server; they are stored as the caller passed them.
 */
using System;
using System.Collections.Generic;
using LotteryBase.ServerFunctionCall;

namespace LotteryBase.ServerFunctionRespon
{
    class FRInitData : AFunRespon, InitData
    {
        public ILotteryFeature Lottery { get; }

        public AWebVisit WebVisit { get; }

        public string UserURL { get; }
        public string DrawURL { get; }
        public string NewPhase { get; }
        public string Advert1 { get; }
        public string Advert2 { get; }
        public string Advert3 { get; }
        public double Version { get; }
        public string ProupURL { get; }
        public int Appid { get; }
        public string QQ { get; }
        public KeyValuePair<string, string>[] PayInfo { get; }
        public string UpAppMsg { get; }

        public FRInitData(ServerRespon serRes, int appid, ILotteryFeature lottery, AWebVisit webVisit)
            : base(serRes)
        {
            this.WebVisit = webVisit;
            this.Lottery = lottery;
            this.Appid = appid;
            UserURL = this["userurl"] + "";
            DrawURL = this["drawurl"] + "";
            NewPhase = this["newphase"] + "";
            Advert1 = this["advert1"] + "";
            Advert2 = this["advert2"] + "";
            Advert3 = this["advert3"] + "";
            Version = Convert.ToDouble(this["version"] + "");
            ProupURL = this["proupurl"] + "";
            QQ = this["qq"] + "";
            UpAppMsg = this["upAppMsg"] + "";
            var items = new string[0];
            // ToStringArr fills items through ref and returns values. Each matching pair becomes
            // one PayInfo entry keyed by the items entry.
            var values = serRes["payurl"].ToStringArr(ref items);
            PayInfo = new KeyValuePair<string, string>[items.Length];
            // The length follows items, so values must have at least as many entries, or indexing
            // throws.
            for (int i = 0; i < PayInfo.Length; i++)
            {
                PayInfo[i] = new KeyValuePair<string, string>(items[i], values[i]);
            }
        }
    }
}
