namespace LotteryBase.Acquisition
{
    /// <summary>
    /// Api操作接口 为了保证依赖倒转操作
    /// </summary>
    public interface IAcquApiBase
    {
        NewDraw GetNewestDraw();
    }
}
