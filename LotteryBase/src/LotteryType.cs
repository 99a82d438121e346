/*
 * Enumerates the concrete lotteries, each with an explicit integer from 0 to 49, so a stored or
 * transmitted value keeps its meaning when members move. Members 0 to 27 carry a Description
 * display name; from jsk3_100 onward none do. The enum itself does not record which LotteryClass a
 * lottery belongs to.
 */
using System.ComponentModel;

namespace LotteryBase
{
    /// <summary>
    /// 彩票类型
    /// </summary>
    public enum LotteryType
    {
        /// <summary>
        /// The Description text is a display name read through
        /// System.ComponentModel.DescriptionAttribute and has no effect on the integer value.
        /// </summary>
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
        DFSSC=21,

        [Description("北京快乐8")]
        BJKL8 = 22,

        [Description("大乐透")]
        DLT = 23,

        [Description("福彩3D")]
        FC3D = 24,

        [Description("江西时时彩")]
        JXSSC = 25,

        [Description("排列三")]
        PL3 = 26,

        [Description("排列五")]
        PL5 = 27,

        jsk3_100 = 28,

        jsk3_1000 = 29,

        jsk3_1100 = 30,

        jsk3_1400 = 31,

        jsk3_1700 = 32,

        jsk3_18000 = 33,

        jsk3_19000 = 34,

        jsk3_2200 = 35,

        speed5 = 36,

        speed10 = 37,

        mlaft = 38,

        esf = 39,

        klsf = 40,

        tx3d = 41,

        xygfc = 42,

        xyssc = 43,

        /// <summary>
        /// C# identifiers are case-sensitive, so fc3d (44) is a separate member from FC3D (24).
        /// </summary>
        fc3d = 44,

        nhssc = 45,

        mlsc28 = 46,

        xglhc = 47,

        wfssc = 48,

        ssc_1100 = 49

    }
}
