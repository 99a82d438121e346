// Stands in for Android: Android.Content, Android.OS, Android.Net and the other small namespaces, Java.Lang and Java.Util.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.StandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string DownloadService = "download";
        internal readonly Device Device = Device.Current;

        public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();

        public void StartActivity(Intent intent) => Device.Start(intent);
        public Java.Lang.Object GetSystemService(string name) => name == DownloadService ? Device.Downloads : null;
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => mode != FileCreationMode.Private
            ? throw new Java.Lang.SecurityException("MODE_WORLD_READABLE/WRITEABLE no longer supported") // as Android 7 and later
            : new SharedPreferences(Path.Combine(Device.DataDir, "shared_prefs", Uri.EscapeDataString(name)));

        public void UnregisterReceiver(BroadcastReceiver receiver) => Device.Unregister(receiver);

        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Device.Register(receiver, filter, this);
            return null;
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly string Action;
        public IntentFilter(string action) { Action = action; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        internal readonly Type Component;
        internal Android.Net.Uri Data;
        internal string MimeType;
        readonly Dictionary<string, long> extras = new Dictionary<string, long>();

        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public string Action { get; set; }
        public Intent AddFlags(ActivityFlags flags) => this;
        public Intent PutExtra(string name, long value) { extras[name] = value; return this; }
        public long GetLongExtra(string name, long defaultValue) => extras.TryGetValue(name, out long v) ? v : defaultValue;
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; MimeType = type; return this; }
    }

    [Flags]
    public enum ActivityFlags { None = 0, GrantReadUriPermission = 1, NewTask = 0x10000000 }

    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2 }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    // one file a name, a line a key: key TAB value, both escaped
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string path;
        Dictionary<string, string> edits;

        internal SharedPreferences(string path) { this.path = path; }

        Dictionary<string, string> Load()
        {
            lock (typeof(SharedPreferences))
                return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t'))
                    .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1])) : new Dictionary<string, string>();
        }

        public string GetString(string key, string defValue) => Load().TryGetValue(key, out string v) ? v : defValue;

        public ISharedPreferencesEditor Edit() => new SharedPreferences(path) { edits = new Dictionary<string, string>() };

        public ISharedPreferencesEditor PutString(string key, string value) { edits[key] = value; return this; }

        public bool Commit()
        {
            lock (typeof(SharedPreferences))
            {
                Dictionary<string, string> all = Load();
                foreach (var kv in edits) if (kv.Value == null) all.Remove(kv.Key); else all[kv.Key] = kv.Value;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, all.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
            }
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1;
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string uri;
        Uri(string uri) { this.uri = uri; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => uri;
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public class Message : Java.Lang.Object
    {
        public int What { get; set; }
    }

    /// <summary>Posts to the UI thread of the device it was made on.</summary>
    public class Handler : Java.Lang.Object
    {
        readonly Device device = Device.Current;

        public bool PostDelayed(Action action, long delayMillis) { device.Post(action, delayMillis); return true; }
        public bool SendMessage(Message msg) { device.Post(() => HandleMessage(msg)); return true; }
        public virtual void HandleMessage(Message msg) { }
    }

    public static class Environment
    {
        public static string DirectoryDownloads => "Download";
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b) { }
    }
}

namespace Android.Preferences { class Placeholder { } }

namespace Android.Telephony { class Placeholder { } }

namespace Java.Interop { class Placeholder { } }

namespace Java.Security { class Placeholder { } }

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose() { }
    }

    public interface ICharSequence { }

    public class SecurityException : Exception
    {
        public SecurityException(string message) : base(message) { }
    }

    public static class JavaSystem
    {
        public static void Exit(int status) => Device.Current.End(status, "应用已退出");
    }
}

namespace Java.Util
{
    /// <summary>Runs its task on its own thread.</summary>
    public class Timer : Java.Lang.Object
    {
        volatile bool cancelled;

        public void Schedule(TimerTask task, long delay, long period)
        {
            new Thread(() =>
            {
                for (Thread.Sleep((int)delay); !cancelled; Thread.Sleep((int)period)) task.Run();
            }) { IsBackground = true }.Start();
        }

        public void Cancel() => cancelled = true;
    }

    public abstract class TimerTask : Java.Lang.Object
    {
        public abstract void Run();
    }
}
