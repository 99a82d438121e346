/*
 * Parses three text matrices (planners, plan names and plan display names) into StringMatrix
 * tables, and rejects input where the name and display-name tables differ in shape.
 */
using System;

namespace LotteryBase
{
    public class CalcList
    {
        public StringMatrix PlanerTable { get; }

        public StringMatrix CalcNameTable { get; }

        public StringMatrix CalcShowNameTable { get; }

        public CalcList(string planer, string calcName, string calcShowName)
        {
            PlanerTable = new StringMatrix(planer);
            CalcNameTable = new StringMatrix(calcName);
            CalcShowNameTable = new StringMatrix(calcShowName);
            // NullLocaMatch compares size and the set of empty cells, so each plan name needs a
            // display name in the same cell; the planner table is not checked against either.
            if (!CalcNameTable.NullLocaMatch(CalcShowNameTable))
                throw new Exception("计划名与计划显示名数量不匹配");
        }
    }
}
