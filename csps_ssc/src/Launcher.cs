using Android.App;
using Android.OS;

namespace 超神平刷
{
	[Activity(Label = "超神平刷", MainLauncher = true)]
	public class Launcher : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			Main.Load(this, 1, "平刷一码", "一码");
			Finish();
		}
	}
}
