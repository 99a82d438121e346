namespace LotteryBase
{
    /// <summary>
    /// 期号增加策略类接口
    /// </summary>
    public interface IPhaseAdd
    {
        /// <summary>
        /// 将期号进行特殊格式化处理
        /// </summary>
        /// <param name="phase">输入的期号</param>
        /// <returns>规范后的期号</returns>
        string PhaseToString(int phase);

        /// <summary>
        ///  期号增加
        /// </summary>
        /// <param name="nowPhaseInt">起始期号</param>
        /// <param name="addCount">增加数量</param>
        /// <returns></returns>
        int AddPhase(int nowPhaseInt, int addCount);

        int CalcNextPhase(int nowPhaseInt);

        string CalcNextPhaseSt(int nowPhaseInt);

        string AddPhaseSt(int nowPhaseInt, int addCount);
    }
}
