/*
 * Home screen shown after login. OnCreate creates the three tab fragments. The first OnStart then
 * builds the draw-number cells, attaches each fragment to its tab through TabPage, and registers a
 * UIDataShow so the kernel can push draws, countdowns and texts back through SetDraw, SetSpan and
 * the page setters. It also starts a UITimer whose ticks count down the shared advert counter on
 * the plan page and then call PeriodEvent. SetDraw and SetSpan post their view changes through
 * RunOnUiThread, so callers need not be on the UI thread.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using UIBaseLib;
using AndroidUILib;

namespace pelbenor
{
    class HomePageFragment:Fragment
    {
        private HomePage_plan     planPage;
        private HomePage_pay      payPage;
        private HomePage_draws    drawsPage;
        private List<TabPage>   pages;
        private TextView[]      TVs;
        private TextView        TVPhase;
        private TextView        TVSpan;
        private UITimer         timer;
        /// <summary>
        /// Guards OnStart, which runs each time the fragment becomes visible again, so views, tabs,
        /// handlers and the timer are built once per instance.
        /// </summary>
        private bool            init = false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            UIKernel.UIEvent.SetConstData();

            pages       = new List<TabPage>();
            planPage    = new HomePage_plan();
            drawsPage   = new HomePage_draws();

            // Tab tags must match the ids tested in the TabChanged handler; the pay page uses
            // tab4, and no tab3 is added.
            pages.Add(new TabPage("tab1", "人工计划", Resource.Id.tab_container1, planPage));
            pages.Add(new TabPage("tab2", "历史开奖", Resource.Id.tab_container2, drawsPage));

            payPage = new HomePage_pay();
            pages.Add(new TabPage("tab4", "购买续费", Resource.Id.tab_container4, payPage));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View v = inflater.Inflate(Resource.Layout.HomePage, container, false);
            return v;
        }

        public override void OnStart()
        {
            base.OnStart();
            if(!init)
            {
                TextView TVTitle = Activity.FindViewById<TextView>(Resource.Id.textView_title);
                TVTitle.Text = UIKernel.Info.HomeTitle;

                LinearLayout drawNum = Activity.FindViewById<LinearLayout>(Resource.Id.drawNum_container);
                drawNum.RemoveViewAt(0);

                int m30dp = LoadActivity.DpToPx(30);
                int m2dp  = LoadActivity.DpToPx( 2);

                // One LayoutParams object is shared by all cells: each is 30 dp square with 2 dp
                // left and right margins, so every cell takes 34 dp of width.
                LinearLayout.LayoutParams drawLayoutParams = new LinearLayout.LayoutParams(m30dp, m30dp);
                drawLayoutParams.SetMargins(m2dp, 0, m2dp, 0);

                TVs = new TextView[UIKernel.Info.DrawCount];
                for(int i=0;i< UIKernel.Info.DrawCount;i++)
                {
                    TextView tv = new TextView(drawNum.Context);
                    tv.SetBackgroundResource(Resource.Drawable.draw_back);
                    tv.TextSize = 20;
                    tv.SetTextColor(new Color(255, 255, 255));
                    tv.Gravity = GravityFlags.Center;
                    TVs[i] = tv;
                    drawNum.AddView(tv, drawLayoutParams);
                }

                TVPhase = Activity.FindViewById<TextView>(Resource.Id.TVPhase);
                TVSpan  = Activity.FindViewById<TextView>(Resource.Id.TVSpan);


                TabHost tabHost = Activity.FindViewById<TabHost>(Resource.Id.tabHost1);
                tabHost.Setup();
                foreach (TabPage p in pages)
                {
                    p.SetPage(this, tabHost);
                }

                tabHost.TabChanged += (object ob, TabHost.TabChangeEventArgs tab) =>
                {
                    // Switching to the plan or history tab scrolls that page to its bottom; the
                    // pay tab is left as it is.
                    if (tab.TabId == "tab1") planPage.SVDown();
                    else if (tab.TabId == "tab2") drawsPage.SVDown();
                };

                // Registers the sink through which the kernel pushes draw numbers, countdowns,
                // plan, history and remaining-time texts to these page instances.
                UIKernel.UIEvent.SetUIDataShow(new UIDataShow(this, planPage, payPage, drawsPage));

                timer = new UITimer();
                timer.SetTimer(() =>
                {
                    // advert is static, so the countdown runs once per process. It starts at 30,
                    // and each tick passes the decremented value to ShowAdvert (30 becomes 29 on
                    // the first tick). Once it is 0, every tick calls CloseAdvert, including on a
                    // home page created after a relogin.
                    if(advert>0)
                    {
                        advert--;
                        planPage.ShowAdvert(advert);
                    }
                    else planPage.CloseAdvert();
                    
                    UIKernel.UIEvent.PeriodEvent();
                }, 1000, 1000);

                init = true;
            }
        }

        public void SetDraw(string[] num, string phase)
        {
            Activity.RunOnUiThread(() =>
            {
                TVPhase.Text = "当前期号:" + phase;
                // Writes num[i] into cell i in order; cells past the end of num keep their old
                // text.
                for (int i = 0; i < num.Length; i++)
                {
                    TVs[i].Text = num[i];
                }
            });
        }

        public void SetSpan(TimeSpan span)
        {
            string showData = "";
            // A negative span shows the fixed in-progress message. Otherwise the hh format shows
            // only the hours part, so 0:05:09 displays as 00:05:09 and 1 day 2:03:04 as 02:03:04.
            if (span.Ticks < 0) showData = "正在开奖……";
            else showData = "下期:" + span.ToString("hh\\:mm\\:ss");
            Activity.RunOnUiThread(() =>
            {
                TVSpan.Text = showData;
            });
        }

        public override void OnResume()
        {
            UIKernel.UIEvent.LoadHomePageDone();
            base.OnResume();
        }

        public override void OnDestroy()
        {
            // timer is null if OnStart never ran, hence the null-conditional call.
            timer?.Close();
            base.OnDestroy();
        }
        
        private static int advert = 30;
        
    }

    /// <summary>
    /// Holds one tab's tag, indicator title, content container id and fragment until SetPage
    /// attaches them to a TabHost.
    /// </summary>
    class TabPage
    {
        private string tag;
        private string title;
        private int containerId;
        private Fragment fragment;

        public TabPage(string tag, string title, int containerId, Fragment fragment)
        {
            this.tag = tag;
            this.title = title;
            this.containerId = containerId;
            this.fragment = fragment;
        }

        public void SetPage(Fragment page,TabHost th)
        {
            TabHost.TabSpec ts = th.NewTabSpec(tag);
            View view = page.Activity.LayoutInflater.Inflate(Resource.Layout.HomePage_tabButton, null);
            view.FindViewById<TextView>(Resource.Id.tabButton).Text = title;
            ts.SetIndicator(view);
            ts.SetContent(containerId);
            th.AddTab(ts);
            // A null fragment still yields a tab, which shows whatever the container already
            // holds.
            if(fragment != null)
                page.FragmentManager.BeginTransaction().Replace(containerId, fragment).Commit();
        }
    }
}
