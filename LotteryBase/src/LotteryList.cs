/*
 * Maps the members of LotteryType and AppType to display names taken from each member's
 * Description attribute, falling back to the member name. The static constructor builds the two
 * name-keyed lookups once, and the helpers build the same mapping for a subset the caller picks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace LotteryBase
{
    /// <summary>
    /// 彩种列表类
    /// </summary>
    public static class LotteryList
    {
        public static Dictionary<string, LotteryType> List { get; }

        public static Dictionary<string, AppType> SeveAppList { get; }


        static LotteryList()
        {
            List = new Dictionary<string, LotteryType>();
            foreach (LotteryType type in Enum.GetValues(typeof(LotteryType)))
            {
                // Add throws on a duplicate key, so two members sharing a description would make
                // the type initializer fail on first use.
                List.Add(GetDesc(type), type);
            }
            SeveAppList = new Dictionary<string, AppType>();
            foreach (AppType type in Enum.GetValues(typeof(AppType)))
            {
                SeveAppList.Add(GetDesc(type), type);
            }
        }

        public static Dictionary<string, LotteryType> GetList(params LotteryType[] lottery)
        {
            Dictionary<string, LotteryType> list = new Dictionary<string, LotteryType>();
            foreach (var item in lottery)
            {
                // Repeated arguments throw here, while GetList_Name keeps them.
                list.Add(GetDesc(item), item);
            }
            return list;
        }

        public static List<string> GetList_Name(params LotteryType[] lottery)
        {
            List<string> list = new List<string>();
            foreach (var item in lottery)
            {
                list.Add(GetDesc(item));
            }
            return list;
        }

        public static string GetDesc(Enum en)
        {
            Type type = en.GetType();
            // An undefined value such as 99 yields the name "99" and no member, so the method
            // returns "99".
            MemberInfo[] memInfo = type.GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs != null && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }
            return en.ToString();
        }
    }
}
