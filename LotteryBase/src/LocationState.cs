namespace LotteryBase
{
    /// <summary>
    /// 位置状态
    /// </summary>
    public enum LocationState
    {
        /// <summary>
        /// 可用,一切正常
        /// </summary>
        Usable,
        /// <summary>
        /// 表格已满
        /// </summary>
        NotEmpty,
        /// <summary>
        /// 指定位置不在表格范围内
        /// </summary>                
        OutRange
    }
}
