/*
 * Builds lookup tables from display descriptions to enum values: the static constructor fills one
 * for every LotteryType and one for every AppType, and the helpers produce the same mapping, or
 * only the names, for a chosen set. All of them key by GetDesc, which reads a member's Description
 * attribute and falls back to its name.
 */
using System;
using System.Collections.Generic;

namespace LotteryBase.Achieve
{
    public static class LotteryList
    {
        /// <summary>
        /// 所支持的彩种列表
        /// </summary>

        public static Dictionary<string, LotteryType> List { get; }
        public static Dictionary<string, AppType> SeveAppList { get; }

        /// <summary>
        /// Runs once before first use; Dictionary.Add throws on a repeated key, so two members
        /// sharing a description, or one's description equalling another's name, make type
        /// initialization fail and the class unusable.
        /// </summary>
        static LotteryList()
        {
            List = new Dictionary<string, LotteryType>();
            foreach (LotteryType item in Enum.GetValues(typeof(LotteryType)))
            {
                List.Add(GetDesc(item), item);
            }

            SeveAppList = new Dictionary<string, AppType>();
            foreach (AppType item in Enum.GetValues(typeof(AppType)))
            {
                SeveAppList.Add(GetDesc(item), item);
            }
        }

        public static Dictionary<string, LotteryType> GetList(params LotteryType[] lottery)
        {
            var list = new Dictionary<string, LotteryType>();
            foreach (var item in lottery)
            {
                // Passing the same type twice, e.g. GetList(a, a), throws on the second Add rather
                // than skipping it.
                list.Add(GetDesc(item), item);
            }
            return list;
        }

        public static List<string> GetList_Name(params LotteryType[] lottery)
        {
            var list = new List<string>();
            foreach (var item in lottery)
            {
                list.Add(GetDesc(item));
            }
            return list;
        }

        public static string GetDesc(System.Enum en)
        {
            Type type = en.GetType();
            // GetMember looks the field up by name; for a value with no named member, e.g. an
            // undefined number, ToString gives digits, nothing is found and the fallback below
            // returns those digits.
            System.Reflection.MemberInfo[] memInfo = type.GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                // Only the first DescriptionAttribute is used, and inherited attributes are not
                // searched.
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (attrs != null && attrs.Length > 0)
                    return ((System.ComponentModel.DescriptionAttribute)attrs[0]).Description;
            }
            return en.ToString();
        }
    }
}
