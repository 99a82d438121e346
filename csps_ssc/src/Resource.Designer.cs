#pragma warning disable 1591

namespace csps_ssc
{
	/// <summary>
	/// AUTO-GENERATED Resource class. DO NOT EDIT.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Attribute
		{

			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute()
			{
			}
		}

		public partial class Drawable
		{

			// aapt resource value: 0x7f020000
			public static int button_blue_click = 2130837504;

			// aapt resource value: 0x7f020001
			public static int button_blue_nomal = 2130837505;

			// aapt resource value: 0x7f020002
			public static int button_blue_style = 2130837506;

			// aapt resource value: 0x7f020003
			public static int draw_back = 2130837507;

			// aapt resource value: 0x7f020004
			public static int edittext = 2130837508;

			// aapt resource value: 0x7f020005
			public static int editText_back = 2130837509;

			// aapt resource value: 0x7f020006
			public static int Icon = 2130837510;

			// aapt resource value: 0x7f020007
			public static int label = 2130837511;

			// aapt resource value: 0x7f020008
			public static int login_background = 2130837512;

			// aapt resource value: 0x7f020009
			public static int login_string = 2130837513;

			// aapt resource value: 0x7f02000a
			public static int LoginEditText = 2130837514;

			// aapt resource value: 0x7f02000b
			public static int LoginPassBack = 2130837515;

			// aapt resource value: 0x7f02000c
			public static int LoginUserBack = 2130837516;

			// aapt resource value: 0x7f02000d
			public static int main_title = 2130837517;

			// aapt resource value: 0x7f02000e
			public static int radiobutton_background = 2130837518;

			// aapt resource value: 0x7f02000f
			public static int radiobutton_click = 2130837519;

			// aapt resource value: 0x7f020010
			public static int radiobutton_nomal = 2130837520;

			// aapt resource value: 0x7f020011
			public static int radiobutton_textcolor = 2130837521;

			// aapt resource value: 0x7f020012
			public static int reg_background = 2130837522;

			// aapt resource value: 0x7f020013
			public static int reg_title = 2130837523;

			// aapt resource value: 0x7f020014
			public static int spinner = 2130837524;

			// aapt resource value: 0x7f020015
			public static int start_back = 2130837525;

			// aapt resource value: 0x7f020016
			public static int start_string = 2130837526;

			// aapt resource value: 0x7f020017
			public static int tabbutton_background = 2130837527;

			// aapt resource value: 0x7f020018
			public static int tabbutton_click = 2130837528;

			// aapt resource value: 0x7f020019
			public static int tabbutton_nomal = 2130837529;

			// aapt resource value: 0x7f02001a
			public static int tabbutton_textcolor = 2130837530;

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}
		}

		public partial class Id
		{

			// aapt resource value: 0x7f060039
			public static int CBSevePass = 2131099705;

			// aapt resource value: 0x7f060016
			public static int DrawsLLAdvert = 2131099670;

			// aapt resource value: 0x7f060017
			public static int DrawsWebAdvert = 2131099671;

			// aapt resource value: 0x7f060007
			public static int ETOldPass = 2131099655;

			// aapt resource value: 0x7f060009
			public static int ETPassConfirm = 2131099657;

			// aapt resource value: 0x7f060008
			public static int EtNewPass = 2131099656;

			// aapt resource value: 0x7f06001c
			public static int LLAdvert = 2131099676;

			// aapt resource value: 0x7f060033
			public static int LLLoginMain = 2131099699;

			// aapt resource value: 0x7f06001a
			public static int LLPayPage = 2131099674;

			// aapt resource value: 0x7f060029
			public static int LLPlan = 2131099689;

			// aapt resource value: 0x7f060000
			public static int LinearLayout01 = 2131099648;

			// aapt resource value: 0x7f060003
			public static int LinearLayout02 = 2131099651;

			// aapt resource value: 0x7f060035
			public static int LinearLayout03 = 2131099701;

			// aapt resource value: 0x7f060005
			public static int LinearLayout_account = 2131099653;

			// aapt resource value: 0x7f06003d
			public static int LinearLayout_main = 2131099709;

			// aapt resource value: 0x7f060021
			public static int PayURLContainer = 2131099681;

			// aapt resource value: 0x7f06002f
			public static int PlanBtnAdvertClose = 2131099695;

			// aapt resource value: 0x7f06002c
			public static int PlanLLAdvert = 2131099692;

			// aapt resource value: 0x7f06002e
			public static int PlanTVAdvertRemainTime = 2131099694;

			// aapt resource value: 0x7f06002d
			public static int PlanWebAdvert = 2131099693;

			// aapt resource value: 0x7f060018
			public static int SVDraws = 2131099672;

			// aapt resource value: 0x7f06002a
			public static int SVPlan = 2131099690;

			// aapt resource value: 0x7f060019
			public static int TVDraws = 2131099673;

			// aapt resource value: 0x7f06003c
			public static int TVGoReg = 2131099708;

			// aapt resource value: 0x7f060025
			public static int TVHelp = 2131099685;

			// aapt resource value: 0x7f060022
			public static int TVHint = 2131099682;

			// aapt resource value: 0x7f06001e
			public static int TVPayNum = 2131099678;

			// aapt resource value: 0x7f060023
			public static int TVPayUrl = 2131099683;

			// aapt resource value: 0x7f06000c
			public static int TVPhase = 2131099660;

			// aapt resource value: 0x7f06002b
			public static int TVPlan = 2131099691;

			// aapt resource value: 0x7f06001b
			public static int TVRemainTime = 2131099675;

			// aapt resource value: 0x7f06000d
			public static int TVSpan = 2131099661;

			// aapt resource value: 0x7f06001d
			public static int WebAdvert = 2131099677;

			// aapt resource value: 0x7f06000b
			public static int btnChangePass = 2131099659;

			// aapt resource value: 0x7f060024
			public static int btnChangeUser = 2131099684;

			// aapt resource value: 0x7f06003a
			public static int btnLogin = 2131099706;

			// aapt resource value: 0x7f060020
			public static int btnPay = 2131099680;

			// aapt resource value: 0x7f060043
			public static int btnReg = 2131099715;

			// aapt resource value: 0x7f060001
			public static int btnReturn = 2131099649;

			// aapt resource value: 0x7f060032
			public static int container = 2131099698;

			// aapt resource value: 0x7f06000e
			public static int drawNum_container = 2131099662;

			// aapt resource value: 0x7f060036
			public static int editBoxAccount = 2131099702;

			// aapt resource value: 0x7f060040
			public static int editBoxPass = 2131099712;

			// aapt resource value: 0x7f060041
			public static int editBoxPassConfirm = 2131099713;

			// aapt resource value: 0x7f060037
			public static int editBoxPassword = 2131099703;

			// aapt resource value: 0x7f060042
			public static int editBoxQQ = 2131099714;

			// aapt resource value: 0x7f06003e
			public static int editBoxUser = 2131099710;

			// aapt resource value: 0x7f060034
			public static int imageView1 = 2131099700;

			// aapt resource value: 0x7f060006
			public static int lblAccount = 2131099654;

			// aapt resource value: 0x7f06003f
			public static int lblPassword = 2131099711;

			// aapt resource value: 0x7f060004
			public static int linearLayout1 = 2131099652;

			// aapt resource value: 0x7f06000a
			public static int linearLayout2 = 2131099658;

			// aapt resource value: 0x7f06003b
			public static int linearLayout3 = 2131099707;

			// aapt resource value: 0x7f060038
			public static int linearLayout4 = 2131099704;

			// aapt resource value: 0x7f06001f
			public static int payPass = 2131099679;

			// aapt resource value: 0x7f060030
			public static int spinnerText = 2131099696;

			// aapt resource value: 0x7f060027
			public static int spinner_formula = 2131099687;

			// aapt resource value: 0x7f060028
			public static int spinner_phase = 2131099688;

			// aapt resource value: 0x7f060031
			public static int tabButton = 2131099697;

			// aapt resource value: 0x7f060010
			public static int tabHost1 = 2131099664;

			// aapt resource value: 0x7f060011
			public static int tab_container1 = 2131099665;

			// aapt resource value: 0x7f060012
			public static int tab_container2 = 2131099666;

			// aapt resource value: 0x7f060013
			public static int tab_container3 = 2131099667;

			// aapt resource value: 0x7f060014
			public static int tab_container4 = 2131099668;

			// aapt resource value: 0x7f060015
			public static int tab_plan = 2131099669;

			// aapt resource value: 0x7f060026
			public static int textView1 = 2131099686;

			// aapt resource value: 0x7f06000f
			public static int textView3 = 2131099663;

			// aapt resource value: 0x7f060002
			public static int textView_title = 2131099650;

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}
		}

		public partial class Layout
		{

			// aapt resource value: 0x7f030000
			public static int ChangePass = 2130903040;

			// aapt resource value: 0x7f030001
			public static int HomePage = 2130903041;

			// aapt resource value: 0x7f030002
			public static int HomePage_draws = 2130903042;

			// aapt resource value: 0x7f030003
			public static int HomePage_pay = 2130903043;

			// aapt resource value: 0x7f030004
			public static int HomePage_plan = 2130903044;

			// aapt resource value: 0x7f030005
			public static int HomePage_plan3 = 2130903045;

			// aapt resource value: 0x7f030006
			public static int HomePage_plan_spinnerText = 2130903046;

			// aapt resource value: 0x7f030007
			public static int HomePage_shrink = 2130903047;

			// aapt resource value: 0x7f030008
			public static int HomePage_tabButton = 2130903048;

			// aapt resource value: 0x7f030009
			public static int HomePage_trend = 2130903049;

			// aapt resource value: 0x7f03000a
			public static int Init = 2130903050;

			// aapt resource value: 0x7f03000b
			public static int Login = 2130903051;

			// aapt resource value: 0x7f03000c
			public static int Main = 2130903052;

			// aapt resource value: 0x7f03000d
			public static int RegActivity = 2130903053;

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}
		}

		public partial class String
		{

			// aapt resource value: 0x7f040001
			public static int ApplicationName = 2130968577;

			// aapt resource value: 0x7f040000
			public static int Hello = 2130968576;

			// aapt resource value: 0x7f040002
			public static int accountName = 2130968578;

			// aapt resource value: 0x7f040003
			public static int password = 2130968579;

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}

		public partial class Style
		{

			// aapt resource value: 0x7f050000
			public static int Theme_Custom = 2131034112;

			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
