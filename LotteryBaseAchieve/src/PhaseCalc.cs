/*
 * Computes the issue number that follows a given one, in the source format. The constructor picks
 * an adder from PhaseCalcType and builds a converter between the source (Seve) and plan formats.
 * CalcNextPhase converts to the plan format, adds one, pads, and converts back.
 */
using System;

namespace LotteryBase.Achieve
{
    #region 期号计算 - PhaseCalc
    /// <summary>
    /// 期号计算
    /// </summary>
    /// 
    public class PhaseCalc : IPhaseCalc
    {
        /// <summary>
        /// 期号计算信息
        /// </summary>
        private PhaseCalcInfo PhaseCalcInfo { get; }

        /// <summary>
        /// 期号转换
        /// </summary>
        public IPhaseConvert SeveToPlan { get; }


        /// <summary>
        /// 期号加法
        /// </summary>
        public IPhaseAdd PhaseAdd { get; }

        #region 构造函数
        public PhaseCalc(PhaseCalcInfo phaseCalcInfo)
        {
            this.PhaseCalcInfo = phaseCalcInfo;
            switch (phaseCalcInfo.PhaseCalcType)
            {
                case PhaseCalcType.Norm:
                    PhaseAdd = new PhaseAdd_Norm(
                         this.PhaseCalcInfo.PhaseCount
                        , this.PhaseCalcInfo.MaxPhase
                        , phaseCalcInfo.StartPhase);
                    break;
                case PhaseCalcType.Infinite:
                    PhaseAdd = new PhaseAdd_Infinite(
                        this.PhaseCalcInfo.PhaseCount);
                    break;
                default:
                    throw new Exception("未处理的PhaseCalcType类型:" + phaseCalcInfo.PhaseCalcType);
            }
            // Seve is the input side and Plan the output side, so ToOutput goes from source to
            // plan and ToInput goes back.
            SeveToPlan = new PhaseConvert(phaseCalcInfo.PhaseFormatSeve, phaseCalcInfo.PhaseFormatPlan, phaseCalcInfo.PhaseCount);
        }
        #endregion

        /// <summary>
        /// 计算下一期
        /// </summary>
        /// <param name="phase">原始phase</param>
        /// <returns></returns>
        public string CalcNextPhase(string phase)
        {
            // The plan-format string must parse as an int, so it has to be all digits and within
            // int range; anything else makes int.Parse throw.
            int seve = SeveToPlan.ToOutput_Int(phase);
            // The padded result passes through the reverse converter, which applies its own
            // FormatCheck to the plan-format string before converting it.
            return SeveToPlan.ToInput(PhaseAdd.CalcNextPhaseSt(seve));
        }
    }

    #endregion
}
