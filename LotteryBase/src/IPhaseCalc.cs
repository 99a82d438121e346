namespace LotteryBase
{
    /// <summary>
    /// 期号策略类接口
    /// </summary>
    public interface IPhaseCalc
    {
        /// <summary>
        /// 取得 Sever-计划的期号转换类
        /// </summary>
        IPhaseConvert SeveToPlan { get; }

        /// <summary>
        /// 取得 期号增加类
        /// </summary>
        IPhaseAdd PhaseAdd { get; }

        /// <summary>
        /// 计算下一个期号
        /// </summary>
        /// <param name="phase">Plan格式的期号</param>
        /// <returns></returns>
        string CalcNextPhase(string phase);
    }
}
