// Stand-in for Android's view classes (Mono.Android: Android.Views, .Views.InputMethods, Android.Util): View and
// ViewGroup keep their state and raise their events when the host acts; LayoutInflater reads the app's layout XML.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public interface IViewParent { IViewParent Parent { get; } }

    /// <summary>A window token (IBinder); one per activity window.</summary>
    public interface IBinder { }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context) { Context = context; }
        public View(Context context, Util.IAttributeSet attrs) : this(context) { }
        protected View(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Context Context { get; private set; }
        public Content.Res.Resources Resources => Context?.Resources ?? Content.Res.Resources.System;
        public int Id { get; set; } = NoId;
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool IsFocused { get; private set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent { get; internal set; }
        public Drawable Background { get; set; }
        public int MinimumHeight { get; private set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        /// <summary>
        /// Comes from the context's activity even when the view is in no window; Android returns
        /// null for a view that is not attached to a window.
        /// </summary>
        public IBinder WindowToken => (Context as App.Activity)?.Window.Token;

        public event EventHandler Click;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.GetDrawable(resid);
        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }

        /// <summary>Raises Click (listeners run even when disabled, as on Android); true if one ran.</summary>
        public virtual bool PerformClick()
        {
            var h = Click;
            if (h == null) return false;
            h(this, EventArgs.Empty);
            return true;
        }

        public bool RequestFocus()
        {
            if (IsFocused) return true;
            var window = (Context as App.Activity)?.Window;
            window?.FocusedView?.SetFocused(false);
            if (window != null) window.FocusedView = this;
            SetFocused(true);
            // Always true here, without checking Focusable or Visibility; Android returns false
            // and leaves focus alone for a view that can't take focus.
            return true;
        }

        public void ClearFocus()
        {
            if (!IsFocused) return;
            var window = (Context as App.Activity)?.Window;
            if (window != null && window.FocusedView == this) window.FocusedView = null;
            SetFocused(false);
        }

        internal void SetFocused(bool focused)
        {
            IsFocused = focused;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true, focused));
        }

        public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        /// <summary>Its children, for walking the tree; none for a plain view.</summary>
        internal virtual IEnumerable<View> Children => Enumerable.Empty<View>();

        /// <summary>
        /// What the host's "screen" prints about this view after its type and id (text, checked, image…),
        /// or null. A view with no id is still printed when a class outside the Android.Views/.Widget/.Webkit
        /// namespaces overrides this (e.g. an ad banner or a map).
        /// </summary>
        public virtual string Describe() => null;

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus) { Handled = handled; HasFocus = hasFocus; }
            public bool Handled { get; set; }
            public bool HasFocus { get; }
        }
    }

    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, Util.IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        internal override IEnumerable<View> Children => children;

        public void AddView(View child) => AddView(child, -1, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        public void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        public void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null) throw new Java.Lang.RuntimeException("IllegalStateException: The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params;
            child.Parent = this;
            // An index past the end appends here, where Android throws IndexOutOfBoundsException;
            // a negative index appends on both.
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
        }

        public void RemoveAllViews()
        {
            foreach (var c in children) c.Parent = null;
            children.Clear();
        }

        /// <summary>The layout params this group gives a child added without any.</summary>
        internal protected virtual LayoutParams GenerateDefaultLayoutParams() => new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in Children)
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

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
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
        }
    }

    [Flags]
    public enum WindowManagerFlags { Fullscreen = 0x400 }

    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateHidden = 2 }

    /// <summary>An activity's window: flags, soft input mode, and which view has focus.</summary>
    public class Window : Java.Lang.Object
    {
        sealed class WindowToken : IBinder { }
        internal Window() { }
        internal IBinder Token { get; } = new WindowToken();
        internal View FocusedView { get; set; }
        public WindowManagerFlags Flags { get; private set; }
        public SoftInput SoftInputMode { get; private set; }
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
    }

    public interface IWindowManager { Display DefaultDisplay { get; } }

    public sealed class Display : Java.Lang.Object
    {
        internal Display() { }
        public void GetMetrics(Util.DisplayMetrics outMetrics) => outMetrics.SetTo(Util.DisplayMetrics.Screen);
    }

    public sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManager Instance = new WindowManager();
        public Display DefaultDisplay { get; } = new Display();
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }

    /// <summary>Builds views from the app's Resources/layout XML (see Layouts.cs).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public Context Context => context;

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Layouts.Inflate(context, resource, root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }
    }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }

    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        MotionEvent(MotionEventActions action, float x, float y, long time) { Action = action; this.x = x; this.y = y; EventTime = time; }
        /// <summary>
        /// DownTime and metaState are ignored, so the event carries only its action, position and
        /// EventTime.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
            => new MotionEvent(action, x, y, eventTime);
        public MotionEventActions Action { get; }
        public long EventTime { get; }
        public float GetX() => x;
        public float GetY() => y;
    }

    /// <summary>Turns a down … up touch sequence into OnDown and, when it moved fast enough, OnFling.</summary>
    public class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener listener;
        MotionEvent down, last;

        public GestureDetector(IOnGestureListener listener) { this.listener = listener; }

        /// <summary>
        /// Unlike Android, there is no touch slop and no ViewConfiguration velocity threshold.
        /// Every Move calls OnScroll, and OnShowPress and OnLongPress are never called. Up gives
        /// OnSingleTapUp even after a drag, unless the average speed from Down to Up tops 50 px/s
        /// on one axis.
        /// </summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    down = last = e;
                    return listener.OnDown(e);
                case MotionEventActions.Move:
                    if (down == null) return false;
                    bool handled = listener.OnScroll(down, e, last.GetX() - e.GetX(), last.GetY() - e.GetY());
                    last = e;
                    return handled;
                case MotionEventActions.Up:
                    if (down == null) return false;
                    var start = down;
                    down = null;
                    // Elapsed time is clamped to at least 1 ms, so a Down and an Up with the same
                    // EventTime don't divide by zero. For example, 300 px in 200 ms is 0.2 s and
                    // 1500 px/s, a fling, while 5 px in 200 ms is 25 px/s and goes to
                    // OnSingleTapUp.
                    float seconds = Math.Max(1, e.EventTime - start.EventTime) / 1000f;
                    float vx = (e.GetX() - start.GetX()) / seconds, vy = (e.GetY() - start.GetY()) / seconds;
                    if (Math.Abs(vx) > 50 || Math.Abs(vy) > 50) return listener.OnFling(start, e, vx, vy);
                    return listener.OnSingleTapUp(e);
            }
            return false;
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags { None = 0 }

    /// <summary>There is no keyboard here: hiding it succeeds for a view in a window.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
    }
}

namespace Android.Util
{
    public interface IAttributeSet { string GetAttributeValue(string ns, string name); }

    /// <summary>The stand-in screen: 720 x 1280 px at density 2 (xhdpi).</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        internal static DisplayMetrics Screen => new DisplayMetrics { WidthPixels = 720, HeightPixels = 1280, Density = 2f };
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        internal void SetTo(DisplayMetrics o) { WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; Density = o.Density; }
    }

    /// <summary>Android's log, written to standard error.</summary>
    public static class Log
    {
        /// <summary>
        /// Returns 0; Android's Log methods return the number of bytes written.
        /// </summary>
        static int Write(string level, string tag, string msg) { Console.Error.WriteLine(level + "/" + tag + ": " + msg); return 0; }
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
    }
}
