namespace UIBaseLib
{
    public enum PlanPageType
    {
        /// <summary>
        /// 固定方案
        /// </summary>
        Normal,
        /// <summary>
        /// 动态方案
        /// </summary>
        DynamicStake
    }
}
