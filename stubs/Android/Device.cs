// Stands in for Android: the device that runs the app (UI thread, back stack, layouts, text screen, commands).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
    public class Device
    {
        public static Device Current { get; private set; }
        public string DataDir { get; }
        public string Screen { get; private set; } = "";
        public bool Ended { get; private set; }
        public int ExitCode { get; private set; }
        public Exception Crash { get; private set; }
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        internal readonly DownloadManager Downloads = new DownloadManager();
        readonly List<Tuple<BroadcastReceiver, IntentFilter, Context>> receivers = new List<Tuple<BroadcastReceiver, IntentFilter, Context>>();
        readonly List<Activity> stack = new List<Activity>();
        readonly List<AlertDialog> dialogs = new List<AlertDialog>();
        readonly List<string> toasts = new List<string>();
        readonly List<Tuple<DateTime, long, Action>> queue = new List<Tuple<DateTime, long, Action>>();
        readonly TextWriter output;
        Assembly app;
        Type resource;
        Thread ui;
        long seq;
        string printed = "";
        DateTime printedAt;

        const string Help = "命令: click ID | type ID 文字 | check ID | select ID 项 | tab 标签 | press | link ID [文字] | back [次数] | quit | (空行)重显";

        public Device(string dataDir, TextWriter output)
        {
            DataDir = dataDir;
            this.output = output;
        }

        public static void Main(string[] args)
        {
            Console.OutputEncoding = Console.InputEncoding = new UTF8Encoding(false);
            Assembly app = Assembly.LoadFrom(args[0]);
            var device = new Device(args.Length > 1 ? args[1] : Path.Combine(Path.GetDirectoryName(app.Location), "device"), Console.Out);
            Console.WriteLine(Help);
            device.Start(app);
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null && !device.Ended)
                    if (device.Send(line) is string error) Console.WriteLine(error);
                device.Send("quit");
            }) { IsBackground = true }.Start();
            device.Done.WaitOne();
            System.Environment.Exit(device.ExitCode);
        }

        public void Start(Assembly app)
        {
            Current = this;
            this.app = app;
            resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            Type launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            ui = new Thread(Loop) { IsBackground = true, Name = "main" };
            ui.Start();
            Post(() => Launch(launcher));
        }

        /// <summary>Runs one command on the UI thread; answers null, or what was wrong with it.</summary>
        public string Send(string command)
        {
            string answer = null;
            var done = new ManualResetEvent(false);
            Post(() =>
            {
                try { answer = Execute(command.Trim()); }
                catch (Exception e) when (e is InvalidOperationException || e is InvalidCastException) { answer = e.Message; }
                finally { Render(); done.Set(); }
            });
            WaitHandle.WaitAny(new WaitHandle[] { done, Done });
            return Ended && !done.WaitOne(100) ? "设备已停止" : answer;
        }

        /// <summary>Waits until the screen shows the text; answers the screen.</summary>
        public string WaitFor(string text, int seconds = 20)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end && !Ended; Thread.Sleep(50))
                if (Screen.Contains(text)) return Screen;
            if (Screen.Contains(text)) return Screen;
            throw new TimeoutException("屏幕上没有 " + text + ":\n" + Screen + Crash);
        }

        string Execute(string line)
        {
            string[] p = line.Split(new[] { ' ' }, 3);
            if (dialogs.Count > 0 && "click type check select tab link".Split(' ').Contains(p[0]))
                return "请先关闭对话框";
            switch (p[0])
            {
                case "": case "show": printed = ""; break;
                case "click": Find(p).PerformClick(); break;
                case "type": ((EditText)Find(p)).Text = p.Length > 2 ? p[2] : ""; break;
                case "check": var cb = (CheckBox)Find(p); cb.Checked = !cb.Checked; break;
                case "select": ((Spinner)Find(p)).Select(p.Length > 2 ? p[2] : ""); break;
                case "tab": Shown(stack.Last().Content).OfType<TabHost>().First().Select(line.Substring(3).Trim()); break;
                case "link": ((TextView)Find(p)).Link(p.Length > 2 ? p[2] : null); break;
                case "press": if (dialogs.Count == 0) return "没有对话框"; Press(dialogs.Last()); break;
                case "back": int.TryParse(p.Length > 1 ? p[1] : "1", out int n); for (; n > 0 && !Ended; n--) Back(); break;
                case "quit": while (stack.Count > 0) Destroy(stack.Last()); break;
                default: return Help;
            }
            return null;
        }

        View Find(string[] p)
        {
            if (p.Length < 2) throw new InvalidOperationException("少了视图的 ID");
            return Shown(stack.LastOrDefault()?.Content).FirstOrDefault(v => IdName(v.Id) == p[1])
                ?? throw new InvalidOperationException("屏幕上没有视图 " + p[1]);
        }

        void Back()
        {
            AlertDialog d = dialogs.LastOrDefault();
            if (d != null) { if (d.Cancelable) dialogs.Remove(d); }
            else stack.LastOrDefault()?.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
        }

        void Press(AlertDialog d)
        {
            dialogs.Remove(d);
            d.Handler?.Invoke(d, new DialogClickEventArgs(-1));
        }

        // the UI thread
        internal void Post(Action action, long delay = 0)
        {
            lock (queue)
            {
                queue.Add(Tuple.Create(DateTime.Now.AddMilliseconds(delay), seq++, action));
                Monitor.PulseAll(queue);
            }
        }

        internal void RunOnUi(Action action)
        {
            if (Thread.CurrentThread == ui) action();
            else Post(action);
        }

        void Loop()
        {
            while (!Ended)
            {
                Tuple<DateTime, long, Action> next;
                lock (queue)
                {
                    next = queue.OrderBy(i => i.Item1).ThenBy(i => i.Item2).FirstOrDefault();
                    TimeSpan wait = next == null ? TimeSpan.FromSeconds(1) : next.Item1 - DateTime.Now;
                    if (wait > TimeSpan.Zero) { Monitor.Wait(queue, wait); continue; }
                    queue.Remove(next);
                }
                try { next.Item3(); }
                catch (Exception e) { Crash = e; End(1, "应用已崩溃: " + e); }
                Render();
            }
        }

        internal void End(int code, string why)
        {
            if (Ended) return;
            Ended = true;
            ExitCode = code;
            output?.WriteLine(why);
            Done.Set();
        }

        // activities
        internal void Start(Intent intent)
        {
            if (intent.Component != null) Post(() => Launch(intent.Component));
            else ShowToast(("系统打开 " + intent.Data + " " + intent.MimeType).Trim(), 3500);
        }

        void Launch(Type type)
        {
            Activity prev = stack.LastOrDefault();
            var a = (Activity)Activator.CreateInstance(type, true);
            stack.Add(a);
            if (prev != null) { prev.Started = prev.Resumed = false; prev.OnWindowFocusChanged(false); }
            a.OnCreate(null);
            Resume(a);
        }

        void Resume(Activity a)
        {
            a.OnStart();
            a.Started = true;
            foreach (Fragment f in a.FragmentManager.Added.ToList()) f.OnStart();
            a.OnResume();
            a.Resumed = true;
            foreach (Fragment f in a.FragmentManager.Added.ToList()) f.OnResume();
            a.OnWindowFocusChanged(true);
        }

        internal void Destroy(Activity a)
        {
            if (a.Destroyed) return;
            bool top = stack.LastOrDefault() == a;
            stack.Remove(a);
            a.Destroyed = true;
            a.Started = a.Resumed = false;
            while (a.FragmentManager.Added.Count > 0) a.FragmentManager.Remove(a.FragmentManager.Added[0]);
            a.OnDestroy();
            if (stack.Count == 0) End(0, "应用已退出");
            else if (top) Resume(stack.Last());
        }

        internal void ShowDialog(AlertDialog d) => RunOnUi(() => dialogs.Add(d));

        internal void ShowToast(string text, int ms)
        {
            RunOnUi(() => toasts.Add(text));
            Post(() => toasts.Remove(text), ms);
        }

        internal void Register(BroadcastReceiver r, IntentFilter f, Context c) => RunOnUi(() => receivers.Add(Tuple.Create(r, f, c)));

        internal void Unregister(BroadcastReceiver r) => RunOnUi(() => receivers.RemoveAll(t => t.Item1 == r));

        internal void Broadcast(Intent intent) => Post(() =>
        {
            foreach (var r in receivers.Where(r => r.Item2.Action == intent.Action).ToList()) r.Item1.OnReceive(r.Item3, intent);
        });

        // resources
        int IdValue(string name) => (int)(resource.GetNestedType("Id").GetField(name)?.GetValue(null)
            ?? throw new InvalidOperationException("Resource.Id 里没有 " + name));

        internal string IdName(int id) => ResourceName("Id", id);

        string ResourceName(string kind, int id) =>
            resource.GetNestedType(kind)?.GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;

        internal void Drawable(int id)
        {
            string name = ResourceName("Drawable", id);
            if (name == null || !app.GetManifestResourceNames().Any(n => n.StartsWith("drawable." + name + ".")))
                throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        internal View Inflate(int layout, Context context)
        {
            string name = ResourceName("Layout", layout);
            using (Stream s = app.GetManifestResourceStream("layout." + name + ".xml")
                ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + layout.ToString("x")))
                return Build(XDocument.Load(s).Root, context);
        }

        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        View Build(XElement e, Context context)
        {
            Type type = new[] { "Android.Widget.", "Android.Webkit.", "Android.Views." }
                .Select(ns => typeof(View).Assembly.GetType(ns + e.Name.LocalName)).First(t => t != null);
            var v = (View)Activator.CreateInstance(type, context);
            string id = (string)e.Attribute(A + "id");
            if (id != null && id.StartsWith("@+id/")) v.Id = IdValue(id.Substring(5));
            if (e.Attribute(A + "text") != null) ((TextView)v).Text = (string)e.Attribute(A + "text");
            foreach (XElement c in e.Elements()) ((ViewGroup)v).AddView(Build(c, context));
            return v;
        }

        // the screen
        static IEnumerable<View> Shown(View v) =>
            v == null || v.Hidden ? Enumerable.Empty<View>()
            : new[] { v }.Concat((v as ViewGroup)?.Children.ToList().SelectMany(Shown) ?? Enumerable.Empty<View>());

        void Render()
        {
            var sb = new StringBuilder();
            Activity top = stack.LastOrDefault();
            if (top != null) sb.Append("==== " + top.GetType().Name + " ====\n");
            foreach (View v in Shown(top?.Content))
                if (v.Describe() is string d) sb.Append((v.Id != 0 ? "[" + IdName(v.Id) + "] " : "") + d + "\n");
            foreach (AlertDialog d in dialogs) sb.Append("[对话框] " + d.Title + "\n" + d.Message + "\n[按钮] " + d.Button + "\n");
            foreach (string t in toasts) sb.Append("[提示] " + t + "\n");
            Screen = sb.ToString().Replace("\r\n", "\n");
            if (output == null || Ended || Screen == printed) return;
            if (Regex.Replace(Screen, "[0-9]", "#") == Regex.Replace(printed, "[0-9]", "#") && (DateTime.Now - printedAt).TotalSeconds < 10) return;
            printed = Screen;
            printedAt = DateTime.Now;
            output.Write(Screen + "----\n");
        }
    }
}
