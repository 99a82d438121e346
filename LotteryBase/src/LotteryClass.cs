namespace LotteryBase
{
    /// <summary>
    /// 彩票类型
    /// </summary>
    public enum LotteryClass
    {
        /// <summary>
        /// 时时彩
        /// </summary>
        SSC,
        /// <summary>
        /// PK10
        /// </summary>
        PK10,
        /// <summary>
        /// 快三
        /// </summary>
        K3,
        /// <summary>
        /// 11选5
        /// </summary>
        S11X5,
        /// <summary>
        /// SC28
        /// </summary>
        SC28,
        /// <summary>
        /// PcEgg
        /// </summary>
        PcEgg
    }
}
