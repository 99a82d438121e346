/*
 * Login screen hosted by MainActivity. On its first OnStart it tries AutoLogin and, if that
 * succeeds, replaces itself with HomePageFragment at once. Otherwise it prefills the saved user
 * name, wires the login button and appends a register link that opens RegActivity. OnString adapts
 * a delegate to ClickableSpan so that link can run a lambda.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using UIBaseLib;
using AndroidUILib;
using Android.Text.Style;
using Android.Text;

namespace pelbenor
{
    class LoginFragment : Fragment
    {
        private bool bLogin = false;
        private bool init = false;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            // init is set only on the manual-login path, so starting this screen again does not
            // add a second click handler.
            if (init) return;
            else
            {
                if (UIKernel.UIEvent.AutoLogin())//如果是已登录状态，进入HomePageFragment界面
                {
                    FragmentManager.BeginTransaction().Replace(Resource.Id.container, new HomePageFragment()).Commit();
                }
                else
                {
                    LinearLayout LLMain = Activity.FindViewById<LinearLayout>(Resource.Id.LLLoginMain);
                    try
                    {
                        LLMain.SetBackgroundResource(Resource.Drawable.login_background);
                    }
                    catch(System.Exception e)
                    {
                    }
                    
                    Button btnLogin = Activity.FindViewById<Button>(Resource.Id.btnLogin);

                    EditText UserText = Activity.FindViewById<EditText>(Resource.Id.editBoxAccount);
                    EditText PassText = Activity.FindViewById<EditText>(Resource.Id.editBoxPassword);
                    CheckBox SavePass = Activity.FindViewById<CheckBox>(Resource.Id.CBSevePass);
                    // Only the account box is prefilled, from the kernel's stored user name.
                    UserText.Text = UIKernel.UIEvent.ConfigUser;

                    btnLogin.Click += (object b, System.EventArgs e) =>
                    {
                        // The third argument is the checkbox state; on false the screen stays as
                        // it is.
                        bool bret = UIKernel.UIEvent.Login(UserText.Text, PassText.Text, SavePass.Checked);
                        if (bret)
                        {
                            FragmentManager.BeginTransaction().Replace(Resource.Id.container, new HomePageFragment()).Commit();
                        }
                    };

                    TextView TVGoReg = Activity.FindViewById<TextView>(Resource.Id.TVGoReg);
                    TVGoReg.Text = "还没有账号? ";
                    SpannableString ss = new SpannableString("点此处注册账号");
                    // The span covers the whole link text, so any tap on it opens RegActivity.
                    ss.SetSpan(new OnString((View v) =>
                    {
                        LoadActivity.Load(Activity, typeof(RegActivity));
                    }), 0, ss.Length(), SpanTypes.ExclusiveExclusive);
                    TVGoReg.Append(ss);
                    // Required for the ClickableSpan to receive taps.
                    TVGoReg.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    init = true;
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Login, container, false);
            return view;
        }
    }

    /// <summary>
    /// Wraps a delegate as a ClickableSpan; OnClick passes the tapped view straight to it.
    /// </summary>
    class OnString:ClickableSpan
    {
        public delegate void OnClickDelegate(View widget);
        private OnClickDelegate action;

        public OnString(OnClickDelegate action)
        {
            this.action = action;
        }

        public override void OnClick(View widget)
        {
            action(widget);
        }
    }
}
