namespace LotteryBase
{
    /// <summary>
    /// 期号格式化方式
    /// </summary>
    public enum PhaseFormat
    {
        /// <summary>
        /// 默认方式 不做任何处理,直接输出
        /// </summary>
        Default,

        /// <summary>
        /// 除去日期 nnyyMMdd 日期在前面 后面为增加期号数
        /// </summary>
        RemoveDate,

        /// <summary>
        /// 日期开头 yyMMddnnn 日期在后面 前面为增加期号数
        /// </summary>
        DateHead,

        /// <summary>
        /// 去除期号 后面为当前日期
        /// </summary>
        RemoveHead
    }
}
