/*
 * Factory contract that returns the acquisition API serving a given lottery feature.
 */
namespace LotteryBase.Acquisition
{
    /// <summary>
    /// 采集工厂接口
    /// </summary>
    public interface IAcquApiFaction
    {
        IAcquApi GetAcquApi(ILotteryFeature lotteryFeature);
    }
}
