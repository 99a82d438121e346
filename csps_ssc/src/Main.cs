/*
 * Passes the caller's activity, app id and plan names to pelbenor.UILoad.Load, with the lottery
 * type fixed to JSK3, its display label and the constant 1.61.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Preferences;
using Android.Content.PM;
using Android.Content.Res;
using Android.Content;
using Android.Net;
using Android.Graphics;


using Android.Telephony;
using LotteryBase;

namespace 超神平刷
{
	public static class Main
	{
		/// <summary>
		/// Returns no value, so any exception from UILoad.Load reaches the caller unhandled.
		/// </summary>
		public static void Load (Activity activ, int appid,string planName, string planShowName) {

			pelbenor.UILoad.Load (activ, appid, LotteryType.JSK3, "江苏快三",  1.61, planName, planShowName);

            return;
        }
	}
}
