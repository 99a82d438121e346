/*
 * Fixed PlanInfo preset that builds its base from two name strings and the values 3, false and 0.
 */
namespace LotteryBase
{
    public class PlanInfo_lishiwang : PlanInfo
    {
        public PlanInfo_lishiwang(IAppInfo appInfo,ILotteryFeature lotteryFeature)
            :base(new PlanInfo(appInfo,lotteryFeature,"历史王五星独胆","历史王五星独胆",3,false,0))
        {
        }
    }
}
