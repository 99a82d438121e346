/*
 * Converts issue-number strings between formats. APhaseConvert.GetObject picks a subclass by the
 * input format. That subclass supplies FormatCheck and the DateHead and RemoveHead conversions,
 * while the output format selects which conversion Convert runs after the check. PhaseConvert
 * pairs two such objects with the formats swapped, so it can convert in both directions.
 */
using System;
using System.Linq;
using System.Text;

namespace LotteryBase.Achieve
{
    /// <summary>
    /// Subclasses supply the input-side rules through FormatCheck and the two abstract conversions;
    /// ToDefault and ToRemoveDate are shared unless a subclass overrides them.
    /// </summary>
    internal abstract class APhaseConvert
    {
        #region 字段与构造函数区
        /// <summary>
        /// 输入数据格式格式化的公共函数 - 失败则抛异常
        /// </summary>
        /// <param name="phase"></param>
        protected abstract void FormatCheck(string phase);
        /// <summary>
        /// 延迟调用函数类型
        /// </summary>
        /// <param name="phase"></param>
        /// <returns></returns>
        private delegate string ConvertDelegate(string phase);
        /// <summary>
        /// 输出格式对应的转换函数
        /// </summary>
        private ConvertDelegate ConvertFun;
        /// <summary>
        /// 输出格式
        /// </summary>
        private PhaseFormat _PhaseFormatOutput;

        /// <summary>
        /// 期号数量
        /// </summary>
        protected int phaseCount;
        /// <summary>
        /// 按输入格式创建期号转换对象
        /// </summary>
        /// <param name="phaseFormatInput"></param>
        public static APhaseConvert GetObject(PhaseFormat phaseFormatInput, PhaseFormat phaseFormatOutput, int phaseCount)
        {
            APhaseConvert phaseConvert;
            switch (phaseFormatInput)
            {
                case PhaseFormat.Default: phaseConvert = new PhaseConvert_Default(phaseFormatOutput, phaseCount); break;
                case PhaseFormat.RemoveDate: phaseConvert = new PhaseConvert_RemoveDate(phaseFormatOutput, phaseCount); break;
                case PhaseFormat.DateHead: phaseConvert = new PhaseConvert_DateHead(phaseFormatOutput, phaseCount); break;
                case PhaseFormat.RemoveHead: phaseConvert = new PhaseConvert_RemoveHead(phaseFormatOutput, phaseCount); break;
                default: throw new Exception("未处理的PhaseFormat输入格式 ：" + phaseFormatInput);
            }
            return phaseConvert;
        }
        /// <summary>
        /// 输出格式
        /// </summary>
        public PhaseFormat PhaseFormatOutput
        {
            get { return _PhaseFormatOutput; }
            // Setting the output format rebinds ConvertFun, so later Convert calls switch
            // conversion; an unknown format throws.
            set
            {
                _PhaseFormatOutput = value;
                switch (_PhaseFormatOutput)
                {
                    case PhaseFormat.Default: ConvertFun = ToDefault; break;
                    case PhaseFormat.RemoveDate: ConvertFun = ToRemoveDate; break;
                    case PhaseFormat.DateHead: ConvertFun = ToDateHead; break;
                    case PhaseFormat.RemoveHead: ConvertFun = ToRemoveHead; break;
                    default: throw new Exception("未处理的PhaseFormat:" + _PhaseFormatOutput);
                }
            }
        }

        public APhaseConvert(PhaseFormat phaseFormatOutput, int phaseCount)
        {
            // Runs the setter, so ConvertFun is bound at construction; the delegates read
            // phaseCount only when they are called, so assigning it on the next line is enough.
            PhaseFormatOutput = phaseFormatOutput;
            this.phaseCount = phaseCount;
        }
        #endregion

        public string Convert(string phase)
        {
            // Validation runs before any conversion, so malformed input throws instead of being
            // trimmed.
            FormatCheck(phase);
            return ConvertFun(phase);
        }
        #region 格式变换

        protected virtual string ToDefault(string phase)
        {
            return phase;
        }

        protected virtual string ToRemoveDate(string phase)
        {
            // Keeps the last phaseCount characters: with phaseCount 3, 12345678042 gives 042; a
            // string shorter than phaseCount makes Substring throw.
            return phase.Substring(phase.Length - phaseCount);
        }

        protected abstract string ToDateHead(string phase);

        protected abstract string ToRemoveHead(string phase);
        #endregion
    }

    #region 期号转换 - PhaseConvert
    /// <summary>
    /// 期号转换
    /// </summary>
    public class PhaseConvert : IPhaseConvert
    {
        /// <summary>
        /// 输入的期号格式
        /// </summary>
        private PhaseFormat phaseFormatInput;
        /// <summary>
        /// 输出格式
        /// </summary>
        private PhaseFormat phaseFormatOutput;

        /// <summary>
        /// 计划期号格式
        /// </summary>
        private APhaseConvert ConvertToOutput;
        /// <summary>
        /// 来源期号格式
        /// </summary>
        private APhaseConvert ConvertToInput;

        #region 构造函数
        public PhaseConvert(PhaseFormat phaseFormatInput, PhaseFormat phaseFormatOutput, int phaseCount)
        {
            this.phaseFormatInput = phaseFormatInput;
            this.phaseFormatOutput = phaseFormatOutput;
            ConvertToOutput = APhaseConvert.GetObject(phaseFormatInput, phaseFormatOutput, phaseCount);
            // The reverse converter swaps the roles, so its FormatCheck validates strings in the
            // output format.
            ConvertToInput = APhaseConvert.GetObject(phaseFormatOutput, phaseFormatInput, phaseCount);
        }
        #endregion


        /// <summary>
        /// 期号格式转换 - 来源期号 -> 计划期号格式
        /// </summary>
        /// <param name="phase">来源期号</param>
        /// <returns></returns>
        public string ToOutput(string phase)
        {
            return ConvertToOutput.Convert(phase);
        }
        public int ToOutput_Int(string phase)
        {
            // Throws if the converted text is not a whole number within int range.
            return int.Parse(ConvertToOutput.Convert(phase));
        }

        /// <summary>
        /// 期号格式转换 - 计划期号格式 -> 来源期号
        /// </summary>
        /// <param name="phase">计划期号</param>
        /// <returns></returns>
        public string ToInput(string phase)
        {
            return ConvertToInput.Convert(phase);
        }

        public int ToInput_Int(string phase)
        {
            return int.Parse(ConvertToInput.Convert(phase));
        }
    }
    #endregion

    #region 期号转换 - PhaseConvert_DateHead
    /// <summary>
    /// 期号转换 - DateHead
    /// </summary>
    class PhaseConvert_DateHead : APhaseConvert
    {
        /// <summary>
        /// 计算剩余期号结束的位置(从后向前倒推时)
        /// </summary>
        private int count;

        public PhaseConvert_DateHead(PhaseFormat phaseFormatOutput, int phaseCount)
            : base(phaseFormatOutput, phaseCount)
        {
            // 6为日期格式长度
            count = 6 + phaseCount;
        }

        protected override void FormatCheck(string phase)
        {
            // Input in this format must be exactly 8 + phaseCount characters long; with phaseCount
            // 3 that is 11.
            if (phase.Length != (8 + phaseCount))
                throw new Exception("原始期号格式错误2");
        }

        protected override string ToDateHead(string phase)
        {
            // Input and output are both DateHead here, so the string is returned unchanged.
            return phase;
        }

        protected override string ToRemoveHead(string phase)
        {
            // Strings no longer than count are returned unchanged.
            if (phase.Count() <= count)
                return phase;
            // Keeps the last 6 + phaseCount characters; after FormatCheck the input is two
            // characters longer, so with phaseCount 3, 12345678042 becomes 345678042.
            return phase.Substring(phase.Count() - count);
        }
    }
    #endregion
}
