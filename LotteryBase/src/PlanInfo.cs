/*
 * Describes one plan of an app: the app and lottery it belongs to, its internal and display names,
 * and options for phase count, truncation and line count. PlanValue is recomputed on each read
 * from the app type plus SeedBaseValue, and callers may change SeedBaseValue after construction.
 * The internal copy constructor copies every setting, SeedBaseValue included.
 */
namespace LotteryBase
{
    public class PlanInfo
    {
        public IAppInfo AppInfo { get; }

        public ILotteryFeature LotteryFeature { get; }

        /// <summary>
        /// Numeric value of appInfo.AppType, read once at construction.
        /// </summary>
        private int _appTypeValue;

        /// <summary>
        /// 软件计划编号
        /// </summary>
        public int PlanValue => _appTypeValue + SeedBaseValue;

        /// <summary>
        /// 计划名
        /// </summary>
        public string CalcName { get; }

        /// <summary>
        /// 计划展示名
        /// </summary>
        public string CalcShowName { get; }

        /// <summary>
        /// pc数量 当计划值为1 2 3 4 5时有效 用于控制玩法
        /// </summary>
        public int PhaseCount { get; set; }

        /// <summary>
        /// 输入是否截取 例如6文单式号码截取
        /// </summary>
        public bool Truncate { get; set; }

        /// <summary>
        /// 在 开始杀号不足 时补获得的文本行数
        /// </summary>
        public int LineCount { get; set; }

        /// <summary>
        /// 计划基础值
        /// </summary>
        public int SeedBaseValue { get; set; } = 0;

        public PlanInfo(IAppInfo appInfo, ILotteryFeature lotteryFeature,
            string calcName, string calcShowName,
            int phaseCount,
            bool truncate = false, int lineCount = 0)
        {
            this.AppInfo = appInfo;
            this.LotteryFeature = lotteryFeature;
            _appTypeValue = (int)appInfo.AppType;
            CalcName = calcName;
            CalcShowName = calcShowName;
            PhaseCount = phaseCount;
            Truncate = truncate;
            LineCount = lineCount;
        }

        /// <summary>
        /// Copies every field, so the copy starts with the same PlanValue; AppInfo and
        /// LotteryFeature are shared references rather than cloned objects.
        /// </summary>
        internal PlanInfo(PlanInfo obj)
        {
            this.AppInfo = obj.AppInfo;
            this.LotteryFeature = obj.LotteryFeature;
            this._appTypeValue = obj._appTypeValue;
            this.CalcName = obj.CalcName;
            this.CalcShowName = obj.CalcShowName;
            this.PhaseCount = obj.PhaseCount;
            this.Truncate = obj.Truncate;
            this.LineCount = obj.LineCount;
            this.SeedBaseValue = obj.SeedBaseValue;
        }
    }
}
