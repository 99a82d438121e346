/*
 * Startup path. UILoad.Load fills InitActivity's static appInfo, planInfo and externalOverrides
 * and then starts InitActivity. That activity shows a fullscreen portrait splash. When its window
 * first gains focus it waits 200 ms, installs a UIEvent_FlatBrush built from those statics as
 * UIKernel's event handler, starts MainActivity and finishes itself.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

using UIBaseLib;

using AndroidUILib;
using LotteryBase.Achieve;

namespace pelbenor
{
    [Activity(Label = "ralletec")]
    class InitActivity : Activity
    {
        /// <summary>
        /// Set by UILoad.Load before InitActivity starts and read once in Init; the values are
        /// passed through statics rather than the Intent.
        /// </summary>
        internal static AppInfo appInfo;
        internal static LotteryBase.PlanInfo planInfo;
        internal static LotteryFrame.ExternalOverrides externalOverrides;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

            if (RequestedOrientation != ScreenOrientation.Portrait)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }
            SetContentView(Resource.Layout.Init);
            LoadActivity.Activity = this;
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            // Focus can change many times; the flag makes Init run once per activity instance.
            if (!initPosted)
            {
                new Handler().PostDelayed(Init, 200);
                initPosted = true;
            }
        }

        private void Init()
        {
            UIKernel.SetUIEvent(new UIEvent_FlatBrush(appInfo, new LotteryBase.PlanInfo_FlatBrush(planInfo, 80),externalOverrides));

            // This is the splash activity, set in OnCreate; finishing it keeps Back from returning
            // to the splash.
            Activity activity = LoadActivity.Activity;
            Intent intent = new Intent(activity, typeof(MainActivity));
            activity.StartActivity(intent);
            activity.Finish();
        }

        private bool initPosted = false;
    }

    public static class UILoad
    {
        public static void Load(Activity activ, int appid,LotteryBase.LotteryType lotteryType, string lotteryName, double version, string planName, string planShowName)
        {
            // The lottery feature depends on both the lottery type and the app id, and it supplies
            // the soft id used in AppInfo.
            LotteryBase.ILotteryFeature lotteryFeature = LotteryFeatureFactory.GetObject(AppInfoFactory.GetLotteryInfo(lotteryType, appid));
            InitActivity.externalOverrides = new LotteryFrame.ExternalOverrides(new WebViews(), new MsgInform(Utility.ReLogin), new Config());
            InitActivity.appInfo = new AppInfo("http://203.0.113.10:19300/appinit.php", lotteryFeature.LotteryInfo.SoftId, "彩神平刷", LotteryBase.AppType.FlatBrush, "彩神平刷" + planShowName, version, lotteryName);
            InitActivity.planInfo = new LotteryBase.PlanInfo(InitActivity.appInfo, lotteryFeature, planName, planShowName, 1, false ,50);
            Intent intent = new Intent(activ, typeof(InitActivity));
            activ.StartActivity(intent);
        }
    }
}
