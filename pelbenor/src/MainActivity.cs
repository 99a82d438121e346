/*
 * Host activity whose container view holds the login or home fragment. OnCreate registers it with
 * LoadActivity and runs MainInit, and after 300 ms a timer puts LoginFragment in. Back must be
 * pressed twice within 2 seconds to finish.
 */
using System;
using System.Threading;

using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Android.Views;

using UIBaseLib;
using AndroidUILib;

namespace pelbenor
{
    [Activity]
    class MainActivity : Activity
    {
        Timer tim = null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);

            if (RequestedOrientation != ScreenOrientation.Portrait)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }

            SetContentView(Resource.Layout.Main);
            LoadActivity.Activity = this;
            LoadActivity.MainActivity = this;
            UIKernel.UIEvent.MainInit();

            // A period of 0 makes System.Threading.Timer fire once; its callback runs on a pool
            // thread, so Change marshals the fragment swap to the UI thread.
            tim = new Timer(Change,null,300,0);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Other screens overwrite LoadActivity.Activity, so it is reset here whenever this
            // activity comes back.
            LoadActivity.Activity = this;
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back && e.Action == KeyEventActions.Down)
            {
                // exitTime starts at DateTime.MinValue, so the first press always shows the toast.
                // A press at 0 s shows it, a second at 1.5 s finishes, and one at 3 s would show
                // it again.
                if((DateTime.Now-exitTime).TotalSeconds > 2)
                {
                    Toast.MakeText(this, "再按一次退出程序", ToastLength.Short).Show();
                    exitTime = DateTime.Now;
                    return false;
                }
                else
                {
                    Finish();
                    return true;
                }  
            }

            return base.OnKeyDown(keyCode, e);
        }
        
        void Change(object obj)
        {
            RunOnUiThread(() => FragmentManager.BeginTransaction().Replace(Resource.Id.container, new LoginFragment()).Commit());
        }

        protected override void OnDestroy()
        {
            tim.Dispose();
            base.OnDestroy();
        }

        DateTime exitTime;
    }
}
