namespace LotteryBase.Acquisition
{
    /// <summary>
    /// 采集Api 由采集工厂返回
    /// </summary>
    public interface IAcquApi : IAcquApiBase
    {
    }
}
