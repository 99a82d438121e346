using System.ComponentModel;

namespace LotteryBase
{
    /// <summary>
    /// 彩票类型
    /// </summary>
    public enum LotteryType
    {
        [Description("重庆时时彩")]
        CQSSC = 0,

        [Description("黑龙江时时彩")]
        HLJSSC = 1,

        [Description("云南时时彩")]
        YNSSC = 2,

        [Description("新疆时时彩")]
        XJSSC = 3,

        [Description("天津时时彩")]
        TJSSC = 4,

        [Description("旧腾讯分分彩")]
        TXFFCOLD = 5,

        [Description("新腾讯分分彩")]
        TXFFCNEW = 6,

        [Description("北京PK10")]
        BJPK10 = 7,

        [Description("幸运飞艇")]
        XYFT = 8,

        [Description("分分急速赛车")]
        FFJSSC = 9,

        [Description("江苏快三")]
        JSK3=10,

        [Description("安徽快三")]
        AHK3=11,

        [Description("上海快三")]
        SHK3 = 12,

        [Description("北京快三")]
        BJK3 = 13,

        [Description("吉林快三")]
        JLK3 = 14,

        [Description("河南快三")]
        HNK3=15,

        [Description("河北快三")]
        HBK3 = 16,

        [Description("广西快三")]
        GXK3=17,

        [Description("广东11选5")]
        GD11X5 = 18,

        [Description("山东11选5")]
        SD11x5 = 19,

        [Description("大发快三")]
        DFK3=20,

        [Description("大发时时彩")]
        DFSSC=21

    }
}
