namespace LotteryBase
{
    /// <summary>
    /// 期号转换接口
    /// </summary>
    public interface IPhaseConvert
    {
        /// <summary>
        /// 将输入的期号转换为 plan(原始) => server
        /// </summary>
        /// <param name="phase">输入的期号</param>
        /// <returns></returns>
        string ToOutput(string phase);

        int ToOutput_Int(string phase);

        /// <summary>
        /// 将输入的期号转换为 server => plan(原始)
        /// </summary>
        /// <param name="phase"></param>
        /// <returns></returns>
        string ToInput(string phase);

        int ToInput_Int(string phase);
    }
}
