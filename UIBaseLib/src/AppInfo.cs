/*
 * Immutable description of the app: server address, app id, brand series, version and lottery
 * name. AppType and AppName go to AAppInfo along with a fixed lottery table. AUIEvent reads these
 * values for initialization, the update check and ConstData.
 */
using LotteryBase;
using LotteryBase.Achieve;

namespace UIBaseLib
{
    public class AppInfo : AAppInfo
    {
        /// <summary>
        /// 服务器地址
        /// </summary>
        public string ServerUrl { get; }

        /// <summary>
        /// APP的ID
        /// </summary>
        public int AppId { get; }

        /// <summary>
        /// 彩XX、牛X
        /// </summary>
        public string SeriesName { get; }

        /// <summary>
        /// APP的版本号
        /// </summary>
        public double Version { get; }

        public string LotteryName { get; }

        public AppInfo(string serverUrl, int appid, string seriesName, AppType appType, string AppName, double version, string lotteryName) : base(appType, AppName, GetList())
        {
            ServerUrl = serverUrl;
            AppId = appid;
            SeriesName = seriesName;
            // A double, compared numerically against the server's version in the update check.
            Version = version;
            LotteryName = lotteryName;
        }

        /// <summary>
        /// Builds the base class's string-keyed table for exactly eight lottery types. It is static
        /// because it runs inside the base constructor call.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, LotteryType> GetList()
        {
            return LotteryBase.LotteryList.GetList(new LotteryType[] { LotteryType.CQSSC, LotteryType.BJKL8, LotteryType.BJPK10, LotteryType.DLT, LotteryType.FC3D,
                LotteryType.JXSSC, LotteryType.PL3, LotteryType.PL5 });
        }
    }
}
