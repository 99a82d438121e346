/*
 * Extends PlanInfo with two string tables parsed from the plan's CalcName and CalcShowName text,
 * with a space between columns and "\r\n" between rows. The constructor throws unless the two
 * tables satisfy NullLocaMatch.
 */
using System;

namespace LotteryBase
{
    /// <summary>
    /// 出号机计划附加信息
    /// </summary>
    public class PlanInfo_Allround : PlanInfo
    {
        /// <summary>
        /// 计划名表
        /// </summary>
        public Table<string> CalcNameTable { get; }

        /// <summary>
        /// 计划显示名表 数量必须计划名匹配
        /// </summary>
        public Table<string> CalcShowNameTable { get; }

        /// <summary>
        /// 出号计划附加信息
        /// </summary>
        /// <param name="planInfo">计划信息</param>
        public PlanInfo_Allround(PlanInfo planInfo) : base(planInfo)
        {
            CalcNameTable = InitTable(planInfo.CalcName);
            CalcShowNameTable = InitTable(planInfo.CalcShowName);

            if (!CalcNameTable.NullLocaMatch(CalcShowNameTable))
                throw new System.Exception("计划名与计划显示名数量不匹配");
        }

        /// <summary>
        /// The constructor uses this one-argument overload, which builds a StringMatrix directly
        /// instead of calling the three-argument overload below.
        /// </summary>
        static Table<string> InitTable(string matrix)
        {
            return new StringMatrix(matrix, " ", "\r\n");
        }

        /// <summary>
        /// 将矩阵信息初始化为表信息
        /// </summary>
        /// <param name="matrix">矩阵信息</param>
        /// <param name="columnSeparator">列分隔符</param>
        /// <param name="rowSeparator">行分隔符</param>
        /// <returns>返回表信息</returns>
        static Table<string> InitTable(string matrix, string columnSeparator, string rowSeparator)
        {
            if (matrix == "" || matrix == null)
                throw new Exception("表矩阵不能为空");

            Table<string> table = new Table<string>();

            //根据行分隔符来对矩阵分行处理
            string[] rows = System.Text.RegularExpressions.Regex.Split(matrix, rowSeparator);

            for (int r = 0; r < rows.Length; r++)
            {
                //根据列分隔符来对矩阵列处理
                string[] columns = System.Text.RegularExpressions.Regex.Split(rows[r], columnSeparator);

                // The size comes from the first row's column count and the total row count. For "a
                // b\r\nc d e" the size is 2 by 2, yet row 1 still adds a cell at column 2.
                if (r == 0)
                    table.SetSize(columns.Length, rows.Length);    //设置表的大小

                //将数据存入表单
                for (int c = 0; c < columns.Length; c++)
                {
                    // TableLocation takes the column before the row, in the same order as the
                    // SetSize arguments.
                    table.Add(new TableLocation(c, r), columns[c]);
                }
            }

            return table;
        }
    }
}
