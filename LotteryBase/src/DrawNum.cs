/*
 * Wraps the split numbers of one draw as a string array. It offers indexing from either end,
 * slices, searches, duplicate checks and a cached numeric sum, and static helpers run the same
 * searches and duplicate checks on any string array.
 */
using System.Collections;
using System.Collections.Generic;

namespace LotteryBase
{
    public class DrawNum : IEnumerable<string>
    {
        /// <summary>
        /// The array passed to the constructor is stored as is, and the Array property returns that
        /// same instance.
        /// </summary>
        private string[] drawNum;
        /// <summary>
        /// Cached sum, where 0 means not computed yet.
        /// </summary>
        private int total;

        public string[] Array { get { return this.drawNum; } }
        public DrawNum(string[] drawNum)
        {
            this.drawNum = drawNum;
        }

        /// <summary>
        /// 获取数字 支持倒序获取 <br />
        /// 正序下标如 0 1 2 3 倒序下标 为 -1 -2 -3 -4 移动方向相反 <br />
        /// 获取第一个就是0 1 获取最后一个就是-1 -2
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string this[int index]
        {
            get
            {
                // A negative index counts from the end, so -1 maps to Length-1; an index below
                // -Length or at Length or above throws IndexOutOfRangeException.
                if (index < 0)
                    return drawNum[drawNum.Length + index];
                else
                    return drawNum[index];
            }
        }

        /// <summary>
        /// 获取多个数值
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public string[] GetValue(int startIndex, int count)
        {
            string[] result = new string[count];
            int first, last;
            // A negative start marks the last element of the slice and the slice reaches back from
            // it; for example startIndex -1 with count 3 on five numbers reads indexes -3, -2, -1
            // (that is, 2, 3, 4), still in forward order. A non-negative start reads forward, so 1
            // with count 3 gives 1, 2, 3.
            if (startIndex < 0)
            {
                first = startIndex - count + 1;
                last = startIndex;
            }
            else
            {
                first = startIndex;
                last = startIndex + count - 1;
            }
            int currIndex = 0;
            for (int i = first; i <= last; i++)
            {
                result[currIndex++] = this[i];
            }
            return result;
        }

        public int Length { get { return drawNum.Length; } }

        /// <summary>
        /// 在开奖内数字组中寻找某数始位置
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int IndexOf(string value)
        {
            return IndexOf(drawNum, value);
        }

        /// <summary>
        /// 查看开奖号球是否包含某球
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(string value)
        {
            return !(this.IndexOf(value) == -1);
        }

        /// <summary>
        /// 检查某数是否重号
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool IsRepetitive(string num)
        {
            return CheckRepetitive(drawNum, num);
        }

        /// <summary>
        /// 检测球组内是否有重复球
        /// </summary>
        /// <param name="checkVal"></param>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static bool CheckRepetitive(string[] arr, string checkVal)
        {
            // Returns true only when checkVal appears at least twice, and stops at the second
            // match; a value found once gives false.
            int count = 0;
            foreach (var item in arr)
            {
                if (item == checkVal)
                {
                    count++;
                    if (count > 1) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 在数组中寻找某数首位置
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int IndexOf(string[] arr, string value)
        {
            return IndexOf(arr, value, 0);
        }

        /// <summary>
        /// Uses ordinal string equality, so "1" and "01" differ. Returns -1 when the value is not
        /// found or startIndex is at or past the end.
        /// </summary>
        public static int IndexOf(string[] arr, string value, int startIndex)
        {
            for (int i = startIndex; i < arr.Length; i++)
            {
                if (arr[i] == value)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 获取重复球
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static string GetRepetitiveElement(string[] arr)
        {
            // Returns the first element, scanning from the start, that appears more than once, or
            // an empty string when all elements differ. Each check rescans the whole array, so the
            // cost grows with the square of the length.
            string result = "";
            foreach (var item in arr)
            {
                if (CheckRepetitive(arr, item))
                {
                    result = item;
                    break;
                }
            }
            return result;
        }

        public int Total
        {
            get
            {
                // A true sum of 0 looks the same as not computed, so an all-zero draw is summed on
                // every read; once a sum is cached, later changes to the shared array do not
                // update it.
                if (this.total != 0) return this.total;
                else
                {
                    int result = 0;
                    foreach (var item in drawNum)
                    {
                        // Convert.ToInt32 parses each number as decimal, so "03", "07" and "10"
                        // sum to 20; non-numeric text throws FormatException.
                        result += System.Convert.ToInt32(item);
                    }
                    this.total = result;
                    return total;
                }
            }
        }



        public IEnumerator<string> GetEnumerator()
        {
            return ((IEnumerable<string>)drawNum).GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<string>)drawNum).GetEnumerator();
        }
    }
}
