// Stands in for Android: views and widgets (Android.Views, Android.Widget, Android.Webkit, Android.Text), keeping their state.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        internal bool Hidden;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public int Height => 0;
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public void SetOnTouchListener(IOnTouchListener l) { }
        public void SetBackgroundResource(int resid) => Context.Device.Drawable(resid);
        public T FindViewById<T>(int id) where T : View => (T)All().FirstOrDefault(v => v.Id == id);

        internal virtual IEnumerable<View> All() { yield return this; }
        internal virtual string Describe() => null;

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child) => Children.Add(child);
        public void AddView(View child, LayoutParams @params) { child.LayoutParameters = @params; Children.Add(child); }
        public void RemoveViewAt(int index) => Children.RemoveAt(index);
        public void RemoveAllViews() => Children.Clear();

        internal override IEnumerable<View> All() => base.All().Concat(Children.SelectMany(c => c.All()));

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public void SetMargins(int left, int top, int right, int bottom) { }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View v = context.Device.Inflate(resource, context);
            if (!attachToRoot) return v;
            root.AddView(v);
            return root;
        }
    }

    public class Window : Java.Lang.Object
    {
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { }
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; }
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public enum Keycode { Back = 4 }
    public enum KeyEventActions { Down = 0, Up = 1 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }
    public enum FocusSearchDirection { Up = 33, Down = 130 }
    [Flags] public enum GravityFlags { Center = 17 }
    public enum WindowFeatures { NoTitle = 1 }
    [Flags] public enum WindowManagerFlags { Fullscreen = 1024 }
}

namespace Android.Widget
{
    using Android.Views;

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public class TextView : View
    {
        string text = "";
        readonly List<Tuple<Java.Lang.Object, int, int>> spans = new List<Tuple<Java.Lang.Object, int, int>>();

        public TextView(Context context) : base(context) { }

        public string Text
        {
            get => text;
            set { text = value ?? ""; spans.Clear(); }
        }

        public float TextSize { get; set; }
        public GravityFlags Gravity { get; set; }
        public IMovementMethod MovementMethod { get; set; }

        public void SetTextColor(Color color) { }
        public void Append(string text) => this.text += text;

        public void Append(Java.Lang.ICharSequence text)
        {
            if (text is SpannableString s) spans.AddRange(s.Spans.Select(sp => Tuple.Create(sp.Item1, sp.Item2 + this.text.Length, sp.Item3 + this.text.Length)));
            this.text += text.ToString();
        }

        string SpanText(Tuple<Java.Lang.Object, int, int> s) => text.Substring(s.Item2, s.Item3 - s.Item2);

        internal void Link(string which)
        {
            if (MovementMethod == null) throw new InvalidOperationException("这段文字不能点");
            var span = spans.FirstOrDefault(s => which == null || SpanText(s) == which) ?? throw new InvalidOperationException("没有这个链接");
            ((ClickableSpan)span.Item1).OnClick(this);
        }

        internal override string Describe() => Id == 0 && text == "" ? null : GetType().Name + ": " + text
            + (spans.Count == 0 ? "" : "  链接: " + string.Join(" | ", spans.Select(s => SpanText(s) + (s.Item1 is URLSpan u ? " " + u.URL : ""))));
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CheckBox : Button
    {
        public CheckBox(Context context) : base(context) { }
        public bool Checked { get; set; }
        internal override string Describe() => "CheckBox: " + (Checked ? "[x] " : "[ ] ") + Text;
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public class Spinner : AdapterView
    {
        ArrayAdapter adapter;
        int selected = -1;

        public Spinner(Context context) : base(context) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        // as on a device, the first item is selected when the adapter is set, and the listener hears of it
        public ArrayAdapter Adapter
        {
            get => adapter;
            set { adapter = value; selected = -1; if (value.Count > 0) Context.Device.Post(() => Select(0)); }
        }

        internal void Select(string item)
        {
            int i = adapter?.Items.FindIndex(o => o.ToString() == item) ?? -1;
            if (i < 0) throw new InvalidOperationException("没有这一项: " + item);
            Select(i);
        }

        void Select(int position)
        {
            if (position == selected) return;
            selected = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position));
        }

        internal override string Describe() => "Spinner: " + (selected < 0 ? "" : adapter.Items[selected]) + "  可选: " + string.Join(" ", adapter?.Items ?? new List<object>());
    }

    public class ArrayAdapter : Java.Lang.Object
    {
        internal readonly List<object> Items;

        public ArrayAdapter(Context context, int resource, int textViewResourceId, System.Collections.IList objects) { Items = objects.Cast<object>().ToList(); }

        public int Count => Items.Count;
        public object GetItem(int position) => Items[position];
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, objects.ToList()) { }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
    }

    public class TabHost : FrameLayout
    {
        readonly List<TabSpec> tabs = new List<TabSpec>();
        int current;

        public TabHost(Context context) : base(context) { }

        public event EventHandler<TabChangeEventArgs> TabChanged;

        public void Setup() { }
        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);

        public void AddTab(TabSpec tabSpec)
        {
            tabs.Add(tabSpec);
            ShowCurrent();
        }

        internal void Select(string tagOrTitle)
        {
            int i = tabs.FindIndex(t => t.Tag == tagOrTitle || t.Title == tagOrTitle);
            if (i < 0) throw new InvalidOperationException("没有这个标签: " + tagOrTitle);
            if (i == current) return;
            current = i;
            ShowCurrent();
            TabChanged?.Invoke(this, new TabChangeEventArgs(tabs[i].Tag));
        }

        void ShowCurrent()
        {
            for (int i = 0; i < tabs.Count; i++) FindViewById<View>(tabs[i].Content).Hidden = i != current;
        }

        internal override string Describe() => "标签: " + string.Join(" | ", tabs.Select((t, i) => t.Tag + " " + t.Title + (i == current ? " *" : "")));

        public class TabSpec : Java.Lang.Object
        {
            internal readonly string Tag;
            internal int Content;
            View indicator;

            internal TabSpec(string tag) { Tag = tag; }

            internal string Title => indicator?.All().OfType<TextView>().FirstOrDefault()?.Text;

            public TabSpec SetIndicator(View view) { indicator = view; return this; }
            public TabSpec SetContent(int viewId) { Content = viewId; return this; }
        }

        public class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId) { TabId = tabId; }
            public string TabId { get; }
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        string text;
        ToastLength duration;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text, duration = duration };

        public void Show() => Android.StandIn.Device.Current.ShowToast(text, duration == ToastLength.Long ? 3500 : 2000);
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        string url;

        public WebView(Context context) : base(context) { }

        public void LoadUrl(string url) => this.url = url;

        internal override string Describe() => "WebView: " + url;
    }
}

namespace Android.Text
{
    public enum SpanTypes { ExclusiveExclusive = 33 }

    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly string text;
        internal readonly List<Tuple<Java.Lang.Object, int, int>> Spans = new List<Tuple<Java.Lang.Object, int, int>>();

        public SpannableString(string source) { text = source; }

        public int Length() => text.Length;
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => Spans.Add(Tuple.Create(what, start, end));
        public override string ToString() => text;
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

namespace Android.Text.Style
{
    public abstract class ClickableSpan : Java.Lang.Object
    {
        public abstract void OnClick(Android.Views.View widget);
    }

    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url) { URL = url; }

        public string URL { get; }

        public override void OnClick(Android.Views.View widget) =>
            widget.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }
}
