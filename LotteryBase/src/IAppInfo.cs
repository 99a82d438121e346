/*
 * Describes an application: its type, its name, its supported lotteries keyed by name, its server
 * info, and a feature lookup per lottery type.
 */
using System.Collections.Generic;

namespace LotteryBase
{
    public interface IAppInfo
    {
        AppType AppType { get; }

        string AppName { get; }

        Dictionary<string,LotteryType> SupportListName { get; }

        /// <summary>
        /// 服务器信息
        /// </summary>
        ServerSeveInfo ServerSeveInfo { get; }

        ILotteryFeature GetLottery(LotteryType lottery);
    }
}
