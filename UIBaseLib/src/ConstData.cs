using LotteryFrame;
using System.Collections.Generic;

namespace UIBaseLib
{
    public class ConstData
    {
        /// <summary>
        /// 方案页面类型。固定方案 或 动态金额
        /// </summary>
        public PlanPageType PlanPageType;

        /// <summary>
        /// 版面大标题
        /// </summary>
        public string HomeTitle;

        /// <summary>
        /// 历史开奖数
        /// </summary>
        public int DrawCount;

        /// <summary>
        /// 客服QQ
        /// </summary>
        public string ServiceQQ;

        public KeyValuePair<string, string>[] payUrl;

        /// <summary>
        /// 彩XX、牛XX
        /// </summary>
        public string SoftwareBrand;

        public string AdvertUrl1;

        public string AdvertUrl2;

        public string AdvertUrl3;
    }
}
