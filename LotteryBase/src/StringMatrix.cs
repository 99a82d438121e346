/*
 * Builds a string table from text split into rows and columns; the row count and the first row's
 * column count set the table size.
 */
using System;
using System.Text.RegularExpressions;

namespace LotteryBase
{
    public class StringMatrix : Table<string>
    {
        public string MatrixSt { get; }
        public StringMatrix(string matrix, string columnSeparator = " ", string rowSeparator = "\n")
        {
            if (matrix == "" || matrix == null) throw new Exception("表矩阵不能为空");
            // Both separators are regex patterns for Regex.Split. CRLF in the text becomes LF
            // first, so the default row split handles both line endings.
            if (rowSeparator == "\r\n") rowSeparator = "\n";
            MatrixSt = matrix.Replace("\r\n", "\n");
            var rowAry = Regex.Split(MatrixSt, rowSeparator);
            for (int row = 0; row < rowAry.Length; row++)
            {
                var strAry = Regex.Split(rowAry[row], columnSeparator);
                // Only the first row sets the width. A later row with more columns throws because
                // its extra cells are out of range, and a shorter row leaves cells empty. For
                // example "1 2\n3 4" gives a 2×2 table, while a trailing newline adds a third row
                // holding one empty string.
                if (row == 0) SetSize(strAry.Length, rowAry.Length);
                for (int column = 0; column < strAry.Length; column++)
                {
                    this.Add(new TableLocation(column, row), strAry[column]);
                }
            }
        }
    }
}
