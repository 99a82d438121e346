/*
 * Turns a string into a repeatable integer built from its character codes; Draw uses it as its
 * rand value.
 */
namespace LotteryBase
{
    static class Utility
    {
        public static int StringToRand(string str)
        {
            if (str.Length == 0)
                return 0;
            // Adding every char and then subtracting the even-index ones leaves the sum of the
            // odd-index chars, which is then multiplied by each odd-index char plus one. For
            // example "ab" (97, 98) gives 98 × 99 = 9702.
            long result = 0;
            foreach (char c in str)
                result += c;
            for(int i=0;i< str.Length;i+=2)
                result-=str[i];
            for(int i=1;i< str.Length;i+=2)
                result*=str[i]+1;
            var st = result.ToString();
            // A negative result can only come from long overflow. For a negative result or one
            // above 9999999, only the last seven characters of the decimal text are kept, so
            // 123456789 becomes 3456789.
            if (result > 9999999||result<0)
                return int.Parse(st.Substring(st.Length - 7));
            else return int.Parse(st);
        }
    }
}
