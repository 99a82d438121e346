namespace LotteryBase
{
    /// <summary>
    /// 提供与彩票相关一些操作方法
    /// </summary>
    public interface ILotteryFeature
    {
        LotteryInfo LotteryInfo { get; }

        /// <summary>
        /// 开奖号码数
        /// </summary>
        int DrawNumCount { get; }

        /// <summary>
        /// 将开奖字符串分解为数组  码中间必须由','隔开
        /// </summary>
        string[] SplitDraw(string draw);

        /// <summary>
        /// 期号增加
        /// </summary>
        /// <param name="phase">原期号</param>
        /// <param name="count">增加的数量</param>
        /// <returns>计算后的期号</returns>
        string CalcPhase(string phase, int count);

        string GetRandDraw(int randseed);

        /// <summary>
        /// 取得空白开奖 
        /// </summary>
        /// <returns>空白开奖号码</returns>
        string GetEmptyDraw();
    }
}
