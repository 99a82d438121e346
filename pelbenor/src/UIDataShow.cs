/*
 * Sink that HomePageFragment registers with UIKernel: each method forwards one kind of kernel
 * update to the page that shows it, and those page methods post the view change to the UI thread.
 * Utility.ReLogin logs the user out through ChangeUser and puts a fresh LoginFragment into
 * MainActivity's container.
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
    class UIDataShow:IUIDataShow
    {
        HomePageFragment    homePage;
        HomePage_plan       planPage;
        HomePage_pay        payPage;
        HomePage_draws      drawsPage;

        internal UIDataShow(HomePageFragment homePage, HomePage_plan planPage, HomePage_pay payPage, HomePage_draws drawsPage)
        {
            this.homePage   = homePage;
            this.planPage   = planPage;
            this.payPage    = payPage;
            this.drawsPage  = drawsPage;
        }

        public void Draw(string[] draw, string phase)
        {
            try
            {
                homePage.SetDraw(draw, phase);
            }
            catch (Exception e) { /* 跨线程操作无法捕获 */}
        }

        public void Timekeeping(TimeSpan span)
        {
            try
            {
                homePage.SetSpan(span);
            }
            catch (Exception e) { /* 跨线程操作无法捕获 */}
        }

        public void SetPlanText(string text)
        {
            try
            {
                planPage.SetPlanText(text);
            }
            catch (Exception e) { /* 跨线程操作无法捕获 */}
        }

        public void SetRemainTime(string time)
        {
            try
            {
                payPage.SetRemainTime(time);
            }
            catch (Exception e) { /* 跨线程操作无法捕获 */}
        }

        public void SetDrawsText(string Text)
        {
            try
            {
                drawsPage.SetDrawsText(Text);
            }
            catch (Exception e) { /* 跨线程操作无法捕获 */}
        }
    }

    static class Utility
    {
        public static void ReLogin()
        {
            UIKernel.UIEvent.ChangeUser();
            // Uses LoadActivity.MainActivity rather than the current activity, so the login screen
            // always lands in MainActivity's container; MainActivity.OnCreate must have set it
            // first.
            LoadActivity.MainActivity.FragmentManager.BeginTransaction().Replace(Resource.Id.container, new LoginFragment()).Commit();
        }
    }
}
