/*
 * Password change screen, locked to portrait. The change button passes the old, new and
 * confirmation texts to UIKernel.UIEvent.ChangePawd and closes the screen only when that call
 * returns true. The return button always closes it. On creation it registers itself as
 * LoadActivity.Activity, and MainActivity.OnResume takes that slot back once this screen finishes.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using UIBaseLib;
using AndroidUILib;

namespace pelbenor
{
    [Activity(Label = "修改密码")]
    class ChangePassActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (RequestedOrientation != ScreenOrientation.Portrait)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }
            SetContentView(Resource.Layout.ChangePass);

            // Set after SetContentView so that, while this screen is open, the current activity
            // known to LoadActivity is this one.
            LoadActivity.Activity = this;

            Button btnChangePass = FindViewById<Button>(Resource.Id.btnChangePass);
            EditText OldPass = FindViewById<EditText>(Resource.Id.ETOldPass);
            EditText NewPass = FindViewById<EditText>(Resource.Id.EtNewPass);
            EditText PassConfirm = FindViewById<EditText>(Resource.Id.ETPassConfirm);

            btnChangePass.Click += (object obj, EventArgs e)=>
            {
                bool bret = UIKernel.UIEvent.ChangePawd(OldPass.Text, NewPass.Text, PassConfirm.Text);
                // On false the screen stays open with the typed texts intact.
                if (bret) Finish();
            };

            Button btnReturn = FindViewById<Button>(Resource.Id.btnReturn);
            btnReturn.Click += (object obj ,EventArgs e) =>
            {
                Finish();
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
        }
    }
}
