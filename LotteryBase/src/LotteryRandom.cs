/*
 * Draws numbers from a fixed pool without replacement and formats them as strings. It uses either
 * a per-instance Random or a fresh Random seeded by the caller, so a given seed always yields the
 * same picks. Static instances hold the pools 0–9 (also exposed as RandSSC), 1–10, 1–6 and 1–11.
 * Every overload ends in GetRand_Arr<T>, a partial Fisher–Yates shuffle, and adds optional sorting
 * and one of four Concat formats on top of it.
 */
using System;
using System.Linq;

namespace LotteryBase
{
    public class LotteryRandom
    {
        /// <summary>
        /// The pool stays unchanged across draws, because GetRand_Arr works on a copy of it.
        /// </summary>
        private int[] RandArr;

        /// <summary>
        /// Seeded from the clock when the instance is built; only the overloads without a seed
        /// argument use it.
        /// </summary>
        private Random rand;

        //ssc,pl3,p5,敢肯定数字随机数组
        public static LotteryRandom Rand_0_9 { get; }

        public static LotteryRandom RandSSC { get; }

        public static LotteryRandom RandPK10 { get; }

        public static LotteryRandom RandK3 { get; }

        public static LotteryRandom Rand11x5 { get; }

        static LotteryRandom()
        {
            int[] arr = new int[10];
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = i;
            }
            Rand_0_9 = new LotteryRandom(arr);
            // RandSSC is the same object as Rand_0_9, so the two share one unseeded generator.
            RandSSC = Rand_0_9;
            arr = new int[10];
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = i + 1;
            }
            RandPK10 = new LotteryRandom(arr);

            arr = new int[6];
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = i + 1;
            }
            RandK3 = new LotteryRandom(arr);

            arr = new int[11];
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = i + 1;
            }
            Rand11x5 = new LotteryRandom(arr);
        }

        public LotteryRandom(int[] randArr)
        {
            RandArr = randArr;
            rand = new Random();
        }



        /// <summary>
        /// A fresh Random with the given seed gives true when its first Next(0, 2) is 0, so the
        /// same seed always gives the same answer.
        /// </summary>
        public static bool RandBool(int randSeed)
        {
            Random intR = new Random(randSeed);
            return intR.Next(0, 2) == 0;
        }

        public static string RandBoolSt(int randSeed, string st1, string st2)
        {
            Random intR = new Random(randSeed);
            // For a given seed this returns st1 exactly when RandBool returns true.
            return intR.Next(0, 2) == 0 ? st1 : st2;
        }

        public string GetRand(int randSeed, int count, string separator, int padCount, bool sort)
        {
            return GetRand(randSeed, this.RandArr, count, separator, padCount, sort);
        }

        /// <summary>
        /// Unlike the five-argument overload, this never sorts and always uses the
        /// separator-and-padding Concat; padCount 0 leaves numbers unpadded, because PadLeft(0)
        /// changes nothing.
        /// </summary>
        public string GetRand(int randSeed, int count, string separator, int padCount)
        {
            int[] array = GetRand_Arr(randSeed, this.RandArr, count);
            return Concat(array, separator, padCount);
        }

        public string GetRand(int randSeed, int count, bool sort)
        {
            int[] rand_Arr = GetRand_Arr(randSeed, this.RandArr, count);
            if (sort)
                Array.Sort(rand_Arr);
            string rand = Concat(rand_Arr);
            return rand;
        }

        public string GetRand(Random rand, int count, bool sort)
        {
            int[] rand_Arr = GetRand_Arr(rand, this.RandArr, count);
            if (sort)
                Array.Sort(rand_Arr);
            string randSt = Concat(rand_Arr);
            return randSt;
        }

        public int[] GetRand_Arr(int randSeed, int count, bool sort)
        {
            int[] rand_Arr = GetRand_Arr(randSeed, this.RandArr, count);
            if (sort)
                Array.Sort(rand_Arr);
            return rand_Arr;
        }

        public string GetRand(int count, string separator, int padCount, bool sort)
        {
            // Uses the instance generator, so repeated calls give different picks.
            return GetRand(this.rand, this.RandArr, count, separator, padCount, sort);
        }

        public int[] GetRand_Arr(int count, bool sort)
        {
            int[] rand_Arr = GetRand_Arr(this.rand, this.RandArr, count);
            if (sort)
                Array.Sort(rand_Arr);
            return rand_Arr;
        }

        private static string GetRand(int randSeed, int[] randArr, int count, string separator, int padCount, bool sort)
        {
            Random rand = new Random(randSeed);
            return GetRand(rand, randArr, count, separator, padCount, sort);
        }

        private static string GetRand(Random rand, int[] randArr, int count, string separator, int padCount, bool sort)
        {
            int[] rand_Arr = GetRand_Arr(rand, randArr, count);
            if (sort)
                Array.Sort(rand_Arr);
            string str = "";
            // Chooses a Concat overload by whether a separator and padding are given; for example
            // picks {3, 1, 7} sorted, with separator "," and padCount 2, give "01,03,07".
            if (separator != "")
            {
                if (padCount != 0)
                    str = Concat(rand_Arr, separator, padCount);
                else
                    str = Concat(rand_Arr, separator);
            }
            else
            {
                if (padCount != 0)
                    str = Concat(rand_Arr, padCount);
                else
                    str = Concat(rand_Arr);
            }

            return str;
        }

        public static string Concat(int[] array, string separator, int padCount)
        {
            string str = "";
            int i = 0;
            // Adds the separator after every element but the last; an empty array skips the loop,
            // and array[0] then throws IndexOutOfRangeException.
            for (; i < array.Length - 1; i++)
                str += array[i].ToString().PadLeft(padCount, '0') + separator;
            str += array[i].ToString().PadLeft(padCount, '0');
            return str;
        }

        public static string Concat(int[] array, string separator)
        {
            string str = "";
            int i = 0;
            for (; i < array.Length - 1; i++)
                str += array[i] + separator;
            str += array[i];
            return str;
        }

        /// <summary>
        /// There is no separator, so padded values run together; for example {1, 12} with padCount
        /// 2 gives "0112".
        /// </summary>
        public static string Concat(int[] array, int padCount)
        {
            string str = "";
            for (int i = 0; i < array.Length; i++)
                str += array[i].ToString().PadLeft(padCount, '0');
            return str;
        }

        public static string Concat(int[] array)
        {
            string str = "";
            // Plain concatenation, so {3, 0, 7} gives "307".
            for (int i = 0; i < array.Length; i++)
                str += array[i];
            return str;
        }

        public static int[] GetRand_Arr(int randSeed, int[] randArr, int count, bool sort)
        {
            int[] rand_Arr = GetRand_Arr(randSeed, randArr, count);
            if (sort)
                Array.Sort(rand_Arr);
            return rand_Arr;
        }

        public static T[] GetRand_Arr<T>(int randSeed, T[] randArr, int count)
        {
            Random rand = new Random(randSeed);
            return GetRand_Arr<T>(rand, randArr, count);
        }

        public static int[] GetRand_Arr(Random rand, int[] randArr, int count, bool sort)
        {
            int[] rand_Arr = GetRand_Arr(rand, randArr, count);
            if (sort)
                Array.Sort(rand_Arr);
            return rand_Arr;
        }

        public static T[] GetRand_Arr<T>(Random rand, T[] randArr_, int count)
        {
            // Enumerable.Count on an array returns its Length; the copy keeps the caller's pool
            // intact.
            T[] tempArr = new T[Enumerable.Count(randArr_)];
            randArr_.CopyTo(tempArr, 0);
            int len = tempArr.Length - 1;
            T[] result = new T[count];
            int randIndex;
            for (int j = 0; j < count; j++)
            {
                // Picks among the len+1 values not yet drawn, at indexes 0 to len. For example,
                // pool {1..6} with a first pick at index 2 takes 3 and copies 6 into index 2, so
                // the next pick chooses from {1, 2, 6, 4, 5}. A count above the pool size throws
                // IndexOutOfRangeException once len drops below zero.
                randIndex = rand.Next(0, len + 1);
                result[j] = tempArr[randIndex];
                // 用当前最后一个未摇中的球填补本次摇中的球的位置，未摇中的球留在数组前部
                tempArr[randIndex] = tempArr[len];
                len--;
            }
            return result;
        }
    }
}
