namespace LotteryBase
{
    /// <summary>
    /// 期号计算类型
    /// </summary>
    public enum PhaseCalcType
    {
        /// <summary>
        /// 常规
        /// </summary>
        Norm,
        /// <summary>
        /// 无限
        /// </summary>
        Infinite
    }
}
