/*
 * Lists the application types, each with an explicit integer from 0 to 18, so a value stays the
 * same when members are reordered. Description attributes from System.ComponentModel hold display
 * names that can be read by reflection. Members from PLCQ onward carry no Description.
 */
using System.ComponentModel;

namespace LotteryBase
{
    /// <summary>
    /// 程序类型
    /// </summary>
    public enum AppType
    {
        [Description("彩神系列")]
        pelbenor = 0,

        [Description("彩神代理")]
        pelbenorAgent = 1,

        [Description("超神系列")]
        chaoshen = 2,


        [Description("超牛系列")]
        chaoniu = 3,

        [Description("历史王")]
        lishiwang = 4,

        [Description("好运来全能")]
        sollalio = 5,

        [Description("灵彩计划网页版")]
        lingcai=6,

        [Description("好运来2")]
        sollalio2=7,

        [Description("彩神全彩")]
        pelbenorquancai = 8,

        [Description("数据分析")]
        DataAnalysis = 9,

        [Description("数据分析_福建快三")]
        DataAnalysisFJK3 = 10,

        [Description("彩票综合类")]
        LotteryMix = 11,

        [Description("昨日遗漏 今日重复")]
        SRYLJRCF = 12,

        [Description("合二彩推荐")]
        J2MSK3 = 13,

        PLCQ = 14,

        PelnoDex = 15,

        TelviTra = 16,

        ZalnoLia = 17,

        FlatBrush = 18
    }
}
