/*
 * Builds application descriptors. AppInfoFactory.GetObject maps each handled AppType to a
 * name-to-LotteryType dictionary from LotteryList.GetList and wraps it in AppInfo_sollalio. Its
 * base, AAppInfo, stores the type, a display name read from the enum member's Description
 * attribute, and that dictionary. AAppInfo.GetLottery then turns a lottery type into a feature
 * object through LotteryFactory and LotteryFeatureFactory. AppType values with no case in the
 * factory throw instead of producing an app.
 */
using LotteryBase;
using System;
using System.Collections.Generic;

namespace LotteryBase.Achieve
{
    #region 应用信息 - AppInfo
    // 应用信息
    class AppInfo_sollalio : AAppInfo
    {
        #region 构造函数 - 应用信息(AppInfo)
        /// <summary>
        /// Supplies no name, so the base constructor derives the display name from the AppType's
        /// Description attribute.
        /// </summary>
        public AppInfo_sollalio(AppType type
            , Dictionary<string, LotteryType> SupportListName
            ) : base(type, SupportListName) { }
        #endregion
    }
    #endregion

    #region 应用抽象 - AAppInfo
    /// <summary>
    /// Holds read-only data set once at construction; GetLottery keeps no state of its own and asks
    /// the factories again on each call.
    /// </summary>
    public abstract class AAppInfo : IAppInfo
    {
        #region 字段区
        /// <summary>
        /// 应用ID
        /// </summary>
        public AppType AppType { get { return _AppType; } }
        private AppType _AppType;

        /// <summary>
        /// 应用名字
        /// </summary>
        public string AppName { get { return _AppName; } }
        private string _AppName;

        /// <summary>
        /// 彩种名字列表
        /// </summary>
        public Dictionary<string, LotteryType> SupportListName { get; }
        
        /// <summary>
        /// 服务器通讯信息
        /// </summary>
        public ServerSeveInfo ServerSeveInfo { get; }
        #endregion

        #region 构造函数 - 应用信息(AppInfo)
        /// <summary>
        /// Chains to the main constructor with the name from GetDesc, so an AppType member carrying
        /// a Description attribute gets that text as its name, and an unmarked member gets its enum
        /// name.
        /// </summary>
        public AAppInfo(AppType type
            , Dictionary<string, LotteryType> SupportListName
            ) : this(type, GetDesc(type), SupportListName) { }

        public AAppInfo(AppType type
            , string appName
            , Dictionary<string, LotteryType> SupportListName
            )
        {
            this._AppType = type;
            this._AppName = appName;
            // The dictionary reference is stored as passed, so this instance and its caller share
            // the same dictionary object.
            this.SupportListName = SupportListName;
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 获取彩种功能
        /// </summary>
        /// <param name="lottery">彩种</param>
        /// <returns></returns>
        public ILotteryFeature GetLottery(LotteryType lottery)
        {
            // Uses softId 0 here, unlike AppInfoFactory.GetLotteryInfo, which lets the caller
            // choose it.
            LotteryInfo lotteryInfo = LotteryFactory.GetObject(lottery, 0);
            return LotteryFeatureFactory.GetObject(lotteryInfo);
        }
        #endregion

        #region 公共静态方法 - 获取文字描述
        private static string GetDesc(System.Enum en)
        {
            Type type = en.GetType();
            // GetMember looks the member up by the value's name; a value that matches no single
            // member, such as an undefined number whose ToString is just digits, yields an empty
            // array and falls through to the plain ToString result.
            System.Reflection.MemberInfo[] memInfo = type.GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                // Only the first DescriptionAttribute found is used.
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (attrs != null && attrs.Length > 0)
                    return ((System.ComponentModel.DescriptionAttribute)attrs[0]).Description;
            }
            return en.ToString();
        }
        #endregion
    }
    #endregion

    #region 应用工厂 - AppInfoFactory
    public static class AppInfoFactory
    {
        #region 应用工厂 - AppInfoFactory 方法区
        /// <summary>
        /// Each handled AppType selects a fixed list of supported lotteries in the order written
        /// here, and each call builds a new AppInfo_sollalio around it.
        /// </summary>
        public static IAppInfo GetObject(AppType appType)
        {
            IAppInfo appInfo;
            Dictionary<string, LotteryType> supportListName;
            switch (appType)
            {
                // 数据分析
                case AppType.DataAnalysis:
                    supportListName = LotteryList.GetList(
                        LotteryType.jsk3_100
                        , LotteryType.speed5
                        , LotteryType.esf
                        , LotteryType.xglhc
                        , LotteryType.wfssc
                        , LotteryType.mlaft
                        , LotteryType.klsf
                        , LotteryType.xyssc
                        );
                    break;

                // 数据分析_福建快三
                case AppType.DataAnalysisFJK3:
                    supportListName = LotteryList.GetList(
                        LotteryType.jsk3_100
                        , LotteryType.speed5
                        , LotteryType.esf
                        , LotteryType.xglhc
                        , LotteryType.wfssc
                        );
                    break;

                // 彩票综合类
                case AppType.LotteryMix:

                // 昨日遗漏 今日重复
                case AppType.SRYLJRCF:
                    // Also reached from AppType.LotteryMix, whose case label has no body and so
                    // falls into this one; both get the same five lotteries as DataAnalysisFJK3.
                    supportListName = LotteryList.GetList(
                        LotteryType.jsk3_100
                        , LotteryType.speed5
                        , LotteryType.esf
                        , LotteryType.xglhc
                        , LotteryType.wfssc
                        );
                    break;

                // 合二彩推荐
                case AppType.J2MSK3:
                    supportListName = LotteryList.GetList(
                        LotteryType.jsk3_100
                        , LotteryType.jsk3_19000
                        , LotteryType.jsk3_18000
                        , LotteryType.jsk3_1700
                        , LotteryType.jsk3_1000
                        );
                    break;

                // Twelve entries: the TelviTra list below without tx3d, wfssc and xglhc.
                case AppType.PLCQ:
                    supportListName = LotteryList.GetList(
                        LotteryType.jsk3_100
                        , LotteryType.speed5
                        , LotteryType.mlaft
                        , LotteryType.esf
                        , LotteryType.xyssc
                        , LotteryType.jsk3_1400
                        , LotteryType.jsk3_1100
                        , LotteryType.xygfc
                        , LotteryType.speed10
                        , LotteryType.jsk3_2200
                        , LotteryType.ssc_1100
                        , LotteryType.mlsc28
                        );
                    break;

                // Has no body, so PelnoDex falls through to TelviTra and both get the
                // fifteen-entry list below.
                case AppType.PelnoDex:

                case AppType.TelviTra:
                    supportListName = LotteryList.GetList(
                        LotteryType.jsk3_100
                        , LotteryType.speed5
                        , LotteryType.mlaft
                        , LotteryType.esf
                        , LotteryType.xyssc
                        , LotteryType.jsk3_1400
                        , LotteryType.jsk3_1100
                        , LotteryType.xygfc
                        , LotteryType.speed10
                        , LotteryType.tx3d
                        , LotteryType.wfssc
                        , LotteryType.xglhc
                        , LotteryType.jsk3_2200
                        , LotteryType.ssc_1100
                        , LotteryType.mlsc28
                        );
                    break;

                case AppType.ZalnoLia:
                    supportListName = LotteryList.GetList(
                        LotteryType.jsk3_1400
                        , LotteryType.jsk3_1100
                        );
                    break;

                // Any AppType without a case label fails here with its value in the message, so no
                // AppInfo is built without a lottery list.
                default: throw new Exception("未处理的AppType类型:" + appType);
            }
            // supportListName is definitely assigned on every path that reaches this line, because
            // the default case throws.
            appInfo = new AppInfo_sollalio(appType
                , supportListName
                );
            return appInfo;
        }
        /// <summary>
        /// 彩种工厂 - 获取彩种信息
        /// </summary>
        /// <param name="lotteryType"></param>
        /// <param name="softId"></param>
        /// <returns></returns>
        public static LotteryInfo GetLotteryInfo(
              LotteryType lotteryType
            , int softId)
        {
            // Passes softId through to LotteryFactory, whereas AAppInfo.GetLottery always passes
            // 0.
            return LotteryFactory.GetObject(lotteryType, softId);
        }
        #endregion
    }
    #endregion
}
