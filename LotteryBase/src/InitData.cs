/*
 * Read-only startup data: the lottery feature, the web access object, several URLs, three advert
 * strings, the version, the app id, QQ, pay entries as key-value pairs and an update message.
 */
using System;
using System.Collections.Generic;
using LotteryBase;
using LotteryBase.Acquisition;

namespace LotteryBase
{
    public interface InitData
    {
        ILotteryFeature Lottery { get; }

        AWebVisit WebVisit { get; }

        string UserURL { get; }

        string DrawURL { get; }

        string NewPhase { get; }

        string Advert1 { get; }

        string Advert2 { get; }

        string Advert3 { get; }

        double Version { get; }

        string ProupURL { get; }

        int Appid { get; }

        string QQ { get; }

        KeyValuePair<string, string>[] PayInfo { get; }

        string UpAppMsg { get; }
    }
}
