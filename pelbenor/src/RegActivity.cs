/*
 * Registration screen, locked to portrait with no title bar. The button sends the user, password,
 * confirmation and QQ box texts to UIKernel.UIEvent.Reg and closes the screen only on success.
 * OnStart reapplies the login background each time the screen starts.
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
    [Activity(Label = "用户注册")]
    class RegActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The title-bar request comes before SetContentView, which Android requires.
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);

            if (RequestedOrientation != ScreenOrientation.Portrait)
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }
            SetContentView(Resource.Layout.RegActivity);

            // Makes this screen LoadActivity.Activity while it is open; MainActivity.OnResume
            // takes it back after Finish.
            LoadActivity.Activity = this;
            Button btnReg = FindViewById<Button>(Resource.Id.btnReg);
            EditText User = FindViewById<EditText>(Resource.Id.editBoxUser);
            EditText pass = FindViewById<EditText>(Resource.Id.editBoxPass);
            EditText passConfirm = FindViewById<EditText>(Resource.Id.editBoxPassConfirm);
            EditText QQ = FindViewById<EditText>(Resource.Id.editBoxQQ);

            btnReg.Click += (object b, EventArgs e) =>
            {
                bool bret = UIKernel.UIEvent.Reg(User.Text, pass.Text, passConfirm.Text, QQ.Text);
                // On failure the form keeps its input.
                if (bret) Finish();
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
            LinearLayout LLMain = FindViewById<LinearLayout>(Resource.Id.LinearLayout_main);
            try
            {
                LLMain.SetBackgroundResource(Resource.Drawable.login_background);
            }
            catch (Exception e)
            {
            }
        }
    }
}
