/*
 * Static holder for the activity currently on screen and for the main activity. The other classes
 * here use it as their context for dialogs, preferences, toasts and screen metrics. It also starts
 * activities by type and converts dp to pixels. Activity must be assigned before MsgBox or DpToPx
 * is called.
 */
using System;

using Android.App;
using Android.Content;

namespace AndroidUILib
{
    static public class LoadActivity
    {
        static Android.App.Activity _activity;

        public static Android.App.Activity Activity
        {
            get { return LoadActivity._activity; }
            set { LoadActivity._activity = value; }
        }

        public static Android.App.Activity MainActivity { get; set; }

        public static void Load(Context packageContext, Type type, ActivityFlags flags = ActivityFlags.None)
        {
            packageContext.StartActivity(new Intent(packageContext, type).AddFlags(flags));
        }

        public static void MsgBox(string title, string msg)
        {
            try
            {
                var builder = new AlertDialog.Builder(Activity);

                builder.SetTitle(title);
                builder.SetMessage(msg);
                // The button only closes the dialog.
                builder.SetPositiveButton("确定", (_, __) => {; });
                builder.Show();
            }
            catch (Exception) { }
            return;
        }

        public static int DpToPx(float dpValue)
        {
            float scale = Activity.Resources.DisplayMetrics.Density;

            // Adding 0.5 before truncating rounds to the nearest pixel, e.g. 3 dp at density 1.5
            // gives 4.5 + 0.5 = 5.0, so the result is 5.
            return (int)(dpValue * scale + 0.5f);
        }
    }
}
