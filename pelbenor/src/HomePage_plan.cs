/*
 * Plan tab page. Its first OnStart finds the plan views, loads an advert into a web view, hooks
 * the close button, and fills two spinners that report a formula value from 1 to 10 and a phase
 * value from 1 to 5 to the kernel. HomePageFragment's timer drives the advert through ShowAdvert
 * and CloseAdvert, which move the static advertState from 0 (not shown) to 1 (shown, plan area
 * shrunk) to 2 (closed, plan area full height), never backwards. SetPlanText replaces the plan
 * text on the UI thread and scrolls to the bottom.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

using UIBaseLib;

namespace pelbenor
{
    class HomePage_plan : Fragment
    {
        TextView plan;
        ScrollView sv;

        LinearLayout LLPlan;
        Android.Webkit.WebView webAdvert;
        TextView AdvertRemainTime;

        bool init = false;
        /// <summary>
        /// static, so once the advert has been closed it stays closed for every later instance of
        /// this page in the same process.
        /// </summary>
        static int advertState = 0;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            if(!init)
            {
                plan = Activity.FindViewById<TextView>(Resource.Id.TVPlan);
                sv = Activity.FindViewById<ScrollView>(Resource.Id.SVPlan);
                LLPlan = Activity.FindViewById<LinearLayout>(Resource.Id.LLPlan);

                webAdvert = Activity.FindViewById<Android.Webkit.WebView>(Resource.Id.PlanWebAdvert);
                webAdvert.LoadUrl(UIKernel.Info.AdvertUrl1);
                AdvertRemainTime = Activity.FindViewById<TextView>(Resource.Id.PlanTVAdvertRemainTime);
                Activity.FindViewById<Button>(Resource.Id.PlanBtnAdvertClose).Click += CloseAdvertClick;

                List<string> formulas = new List<string>();
                for (int i = 1; i <= 10; i++) formulas.Add(i.ToString());
                // The cast requires the kernel's UIEvent to be a UIEvent_FlatBrush, which
                // InitActivity.Init installs.
                SetSpinner(Activity.FindViewById<Spinner>(Resource.Id.spinner_formula), formulas, ((UIEvent_FlatBrush)UIKernel.UIEvent).ChangeFormula);

                List<string> phases = new List<string>();
                for (int i = 1; i <= 5; i++) phases.Add(i.ToString());
                SetSpinner(Activity.FindViewById<Spinner>(Resource.Id.spinner_phase), phases, UIKernel.UIEvent.ChangePhase);

                init = true;
            }
        }

        public void ShowAdvert(int AdvertTime)
        {
            if (advertState == 2) return;

            // In state 1 each call writes the remaining count. In state 0 the first call only
            // shrinks the plan area by the advert's height plus 50 pixels (1200 px with a 400 px
            // advert becomes 750 px) and moves to state 1, so the count first appears on the next
            // call.
            if (advertState == 1)
            {
                AdvertRemainTime.Text = AdvertTime.ToString();
            }
            else if (advertState == 0)
            {
                //播放广告
                ViewGroup.LayoutParams vp = LLPlan.LayoutParameters;
                //设置高度，把广告区域的高度排除在外
                vp.Height = LLPlan.Height - webAdvert.Height - 50;
                LLPlan.LayoutParameters = vp;
                advertState = 1;
            }
        }

        public void CloseAdvert()
        {
            // Acts only on a shown advert; a close request in state 0 is ignored, so a later
            // ShowAdvert still shrinks the plan area.
            if(advertState == 1)
            {
                ViewGroup.LayoutParams vp = LLPlan.LayoutParameters;
                vp.Height = ViewGroup.LayoutParams.MatchParent;
                LLPlan.LayoutParameters = vp;
                advertState = 2;
            }
        }

        private void SetSpinner(Spinner sp,List<string> list, Action<int> dele)
        {
            ArrayAdapter adapter = new ArrayAdapter<string>(Activity, Resource.Layout.HomePage_plan_spinnerText, Resource.Id.spinnerText, list);
            sp.Adapter = adapter;
            sp.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
            {
                // The selection arrives as a position, and the item text is parsed back to an int,
                // so picking the third formula passes 3.
                dele(Convert.ToInt32(adapter.GetItem(e.Position).ToString()));
            };
        }

        public void SetPlanText(string text)
        {
            Activity.RunOnUiThread(() =>
            {
                try
                {
                    plan.Text = text;
                    SVDown();
                }
                catch(Exception e)
                {
                }
                
            });
        }

        public void SVDown()
        {
            // Delayed 200 ms so the scroll happens after the new text is laid out.
            new Handler().PostDelayed(() =>
            {
                sv.FullScroll(FocusSearchDirection.Down);
            }, 200);
        }
       
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.HomePage_plan, container, false);
            return v;
        }

        private void CloseAdvertClick(object b,EventArgs e)
        {
            CloseAdvert();
        }
    }


    class HomePage_shrink : Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.HomePage_shrink, container, false);
            return v;
        }
    }
}
