/*
 * Pay and account tab page, wired once on the first OnStart. The pay button submits the typed code
 * through PayRegCode, and two further buttons open the password change screen or return to login
 * through Utility.ReLogin. Each entry of UIKernel.Info.payUrl becomes a clickable link.
 * SetRemainTime lets the UI data sink update the remaining-time text from any thread.
 * TouchListener, also used by the history page, consumes move events so the advert web views
 * cannot be dragged while taps still reach them.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using UIBaseLib;
using AndroidUILib;

namespace pelbenor
{
    class HomePage_pay:Fragment
    {
        private TextView RemainTime;
        private bool init = false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            if(!init)
            {
                RemainTime = Activity.FindViewById<TextView>(Resource.Id.TVRemainTime);
                EditText pass = Activity.FindViewById<EditText>(Resource.Id.payPass);
                Button btnPay = Activity.FindViewById<Button>(Resource.Id.btnPay);
                
                btnPay.Click += (object b, System.EventArgs e) =>
                {
                    bool bret = UIKernel.UIEvent.PayRegCode(pass.Text);
                    if(bret)
                    {
                        // The field is cleared only when the kernel accepts the code; on failure
                        // the text stays for correction.
                        pass.Text = "";
                    }
                };

                Button btnChangePass = Activity.FindViewById<Button>(Resource.Id.btnChangePass);
                btnChangePass.Click += (object b, System.EventArgs e) =>
                {
                    LoadActivity.Load(Activity, typeof(ChangePassActivity));
                };

                Button btnChangeUser = Activity.FindViewById<Button>(Resource.Id.btnChangeUser);
                btnChangeUser.Click += (object b, System.EventArgs e) =>
                {
                    Utility.ReLogin();
                };

                TextView TVHelp = Activity.FindViewById<TextView>(Resource.Id.TVHelp);
                TVHelp.Text = "人工客服QQ:" + UIKernel.Info.ServiceQQ;

                TextView TVHint = Activity.FindViewById<TextView>(Resource.Id.TVHint);
                TVHint.Text = "还没有购买" + UIKernel.Info.SoftwareBrand + "充值卡?请点击下面的按钮购买";

                TextView payUrl = Activity.FindViewById<TextView>(Resource.Id.TVPayUrl);
                // Cleared first because AddPayUrlBtn adds a separator whenever the text is
                // non-empty.
                payUrl.Text = "";

                foreach ( System.Collections.Generic.KeyValuePair<string, string> kv in UIKernel.Info.payUrl)
                {
                    AddPayUrlBtn(payUrl, kv.Key, kv.Value);
                }

                // Without LinkMovementMethod the URLSpans would display, but taps on them would
                // not open the links.
                payUrl.MovementMethod = LinkMovementMethod.Instance;

                WebView w = Activity.FindViewById<WebView>(Resource.Id.WebAdvert);
                w.SetOnTouchListener(new TouchListener());
                w.LoadUrl(UIBaseLib.UIKernel.Info.AdvertUrl3);

                init = true;
            }
        }

        void AddPayUrlBtn(TextView payUrl, string title, string url)
        {
            // Five spaces go before every link except the first. With entries A and B the text
            // reads A, five spaces, B, and each URLSpan covers only its own title.
            if (payUrl.Text != "") payUrl.Append("     ");
            SpannableString span = new SpannableString(title);
            span.SetSpan(new URLSpan(url), 0, span.Length(), SpanTypes.ExclusiveExclusive);
            payUrl.Append(span);
        }

        public void SetRemainTime(string time)
        {
            Activity.RunOnUiThread(()=>
            {
                RemainTime.Text = time;
            });
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.HomePage_pay, container, false);
            return v;
        }
    }

    class TouchListener:Java.Lang.Object,View.IOnTouchListener
    {
        public bool OnTouch(View v, MotionEvent e)
        {
            // Returning true for Move consumes drags before the web view sees them; other actions
            // return false and reach the web view as usual.
            return e.Action == MotionEventActions.Move;
        }
    }
}
