/*
 * History tab page. Its first OnStart finds the history text view and scroll view, and loads an
 * advert page into a web view whose drag gestures are swallowed by TouchListener. SetDrawsText
 * replaces the history text on the UI thread and then scrolls to the bottom.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace pelbenor
{
    class HomePage_draws :Fragment
    {
        TextView draws;
        ScrollView sv;
        bool init = false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            if(!init)
            {
                draws = Activity.FindViewById<TextView>(Resource.Id.TVDraws);
                sv = Activity.FindViewById<ScrollView>(Resource.Id.SVDraws);

                WebView w = Activity.FindViewById<WebView>(Resource.Id.DrawsWebAdvert);
                w.SetOnTouchListener(new TouchListener());
                w.LoadUrl(UIBaseLib.UIKernel.Info.AdvertUrl2);

                init = true;
            }
        }

        public void SetDrawsText(string text)
        {
            Activity.RunOnUiThread(() =>
            {
                draws.Text = text;
                SVDown();
            });
        }

        public void SVDown()
        {
            // The scroll is delayed 200 ms so it happens after the new text has been laid out. The
            // Handler binds to the calling thread's looper, which is the UI thread for both
            // callers, SetDrawsText and the home page's TabChanged handler.
            new Handler().PostDelayed(() =>
            {
                sv.FullScroll(FocusSearchDirection.Down);
            }, 200);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.HomePage_draws, container, false);
            return v;
        }
    }
}
