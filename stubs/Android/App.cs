// Stands in for Android: Android.App (activities, fragments, dialogs, downloads).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        internal View Content;
        internal bool Started, Resumed, Destroyed;

        public Activity() { FragmentManager = new FragmentManager(this); }

        public FragmentManager FragmentManager { get; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public Window Window { get; } = new Window();
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public bool RequestWindowFeature(WindowFeatures featureId) => true;
        public void SetContentView(int layoutResID) => Content = Device.Inflate(layoutResID, this);
        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);
        public void RunOnUiThread(Action action) => Device.RunOnUi(action);
        public virtual void Finish() => Device.Post(() => Device.Destroy(this));

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnDestroy() { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back) return false;
            Finish();
            return true;
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal View View;
        internal int Container;

        public Activity Activity { get; internal set; }
        public FragmentManager FragmentManager => Activity?.FragmentManager;

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnDestroy() { }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        internal readonly List<Fragment> Added = new List<Fragment>();

        internal FragmentManager(Activity activity) { this.activity = activity; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Replace(int containerId, Fragment f)
        {
            if (activity.Destroyed) return;
            ViewGroup container = activity.FindViewById<ViewGroup>(containerId)
                ?? throw new ArgumentException("No view found for id " + activity.Device.IdName(containerId));
            foreach (Fragment old in Added.Where(o => o.Container == containerId).ToList()) Remove(old);
            container.RemoveAllViews();
            f.Activity = activity;
            f.Container = containerId;
            Added.Add(f);
            f.OnCreate(null);
            f.View = f.OnCreateView(activity.LayoutInflater, container, null);
            if (f.View != null) container.AddView(f.View);
            if (activity.Started) f.OnStart();
            if (activity.Resumed) f.OnResume();
        }

        internal void Remove(Fragment f)
        {
            foreach (Fragment inner in Added.Where(o => o != f && f.View?.FindViewById<View>(o.Container) != null).ToList()) Remove(inner);
            Added.Remove(f);
            f.OnDestroy();
            f.Activity = null;
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            ops.Add(() => manager.Replace(containerViewId, fragment));
            return this;
        }

        public int Commit()
        {
            Device.Current.Post(() => ops.ForEach(op => op()));
            return 0;
        }
    }

    public class AlertDialog : Java.Lang.Object
    {
        internal string Title, Message, Button;
        internal EventHandler<DialogClickEventArgs> Handler;
        internal bool Cancelable = true;

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog d = new AlertDialog();

            public Builder(Context context) { }

            public Builder SetTitle(string title) { d.Title = title; return this; }
            public Builder SetMessage(string message) { d.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { d.Button = text; d.Handler = handler; return this; }
            public Builder SetCancelable(bool cancelable) { d.Cancelable = cancelable; return this; }

            public AlertDialog Show()
            {
                Device.Current.ShowDialog(d);
                return d;
            }
        }
    }

    public class DownloadManager : Java.Lang.Object
    {
        public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
        public const string ExtraDownloadId = "extra_download_id";

        readonly Dictionary<long, string> files = new Dictionary<long, string>();
        long last;

        public long Enqueue(Request request)
        {
            long id = Interlocked.Increment(ref last);
            Device device = Device.Current;
            string path = Path.Combine(device.DataDir, request.Dir, request.Name);
            new Thread(() =>
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (var web = new WebClient()) web.DownloadFile(request.Uri.ToString(), path);
                    lock (files) files[id] = path;
                }
                catch (Exception) { }
                device.Broadcast(new Intent(ActionDownloadComplete).PutExtra(ExtraDownloadId, id));
            }) { IsBackground = true }.Start();
            return id;
        }

        public Android.Net.Uri GetUriForDownloadedFile(long id)
        {
            lock (files) return files.TryGetValue(id, out string path) ? Android.Net.Uri.Parse("file://" + path) : null;
        }

        public class Request : Java.Lang.Object
        {
            internal Android.Net.Uri Uri;
            internal string Dir, Name;

            public Request(Android.Net.Uri uri) { Uri = uri; }

            public Request SetTitle(string title) => this;
            public Request SetDescription(string description) => this;
            public Request SetDestinationInExternalPublicDir(string dirType, string subPath) { Dir = dirType; Name = subPath; return this; }
        }
    }
}
