// Stand-in for Android's app classes (Mono.Android: Android.App): Activity, Application, services, dialogs and
// the manifest attributes. The host (Host.cs) drives their lifecycles on its UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public Content.PM.LaunchMode LaunchMode { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public class Application : ContextWrapper
    {
        public Application() { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnCreate() { }
    }

    public class Activity : ContextWrapper
    {
        readonly Dictionary<int, Dialog> managedDialogs = new Dictionary<int, Dialog>();
        Widget.FrameLayout content;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Intent Intent { get; set; }
        public string Title { get; set; }
        public Window Window { get; } = new Window();
        public IWindowManager WindowManager => Views.WindowManager.Instance;
        /// <summary>
        /// A new inflater is made on each read here; Android hands back the window's one inflater.
        /// </summary>
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public Application Application => Host.Application;
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed { get; internal set; }
        internal bool IsResumed { get; set; }
        internal bool IsStarted { get; private set; }
        internal int RequestCode { get; set; } = -1;
        internal Activity Caller { get; set; }
        internal Result ResultCode { get; private set; } = Result.Canceled;
        internal Intent ResultData { get; private set; }

        /// <summary>The root that SetContentView fills (android.R.id.content).</summary>
        internal Widget.FrameLayout ContentRoot => content ??= new Widget.FrameLayout(this) { Id = Android.Resource.Id.Content };

        public void SetContentView(int layoutResID)
        {
            ContentRoot.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, ContentRoot, true);
        }

        public void SetContentView(View view)
        {
            ContentRoot.RemoveAllViews();
            ContentRoot.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public View FindViewById(int id) => ContentRoot.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>
        /// These bases do nothing here, and an override that skips calling its base goes unnoticed;
        /// Android throws SuperNotCalledException in that case.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        protected virtual Dialog OnCreateDialog(int id) => null;

        internal void PerformCreate(Bundle b) => OnCreate(b);
        internal void PerformStart() { IsStarted = true; OnStart(); }
        internal void PerformRestart() => OnRestart();
        internal void PerformResume() { IsResumed = true; OnResume(); }
        internal void PerformPause() { IsResumed = false; OnPause(); }
        internal void PerformStop() { if (!IsStarted) return; IsStarted = false; OnStop(); }
        internal void PerformDestroy() { IsDestroyed = true; OnDestroy(); }
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public virtual void OnBackPressed() => Finish();
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        /// <summary>A touch on the screen (no view here takes touches): OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Host.Finish(this);
        }

        public void RunOnUiThread(Action action) => Host.RunOnUiThread(action);
        public void StartActivityForResult(Intent intent, int requestCode) => Host.StartActivity(this, intent, requestCode);
        public void SetResult(Result resultCode) => SetResult(resultCode, null);
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        /// <summary>
        /// Unlike Android, no onPrepareDialog step runs before each show, so a cached dialog is
        /// shown as it was left.
        /// </summary>
        public void ShowDialog(int id)
        {
            if (!managedDialogs.TryGetValue(id, out var dialog))
            {
                dialog = OnCreateDialog(id);
                if (dialog == null) throw new ArgumentException("Activity#onCreateDialog did not create a dialog for id " + id);
                managedDialogs[id] = dialog;
            }
            dialog.Show();
        }

        /// <summary>
        /// This only forwards the query here; Android's managed query also ties the cursor to the
        /// activity's lifecycle.
        /// </summary>
        public Database.ICursor ManagedQuery(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
            => ContentResolver.Query(uri, projection, selection, selectionArgs, sortOrder);
    }

    public abstract class Service : ContextWrapper
    {
        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
    }

    /// <summary>Each started intent is handled in turn on the service's worker thread.</summary>
    public abstract class IntentService : Service
    {
        protected IntentService() { }
        /// <summary>
        /// The name is ignored here; Android uses it to name the worker thread.
        /// </summary>
        protected IntentService(string name) { }
        protected IntentService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected abstract void OnHandleIntent(Intent intent);
        internal void HandleIntent(Intent intent) => OnHandleIntent(intent);
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context) { Context = context; }
        public Context Context { get; }
        public bool IsShowing { get; internal set; }
        public string Title { get; private set; }

        public void SetTitle(string title) => Title = title;
        public virtual void Show() => Host.ShowDialog(this);

        public void Dismiss()
        {
            if (IsShowing) Host.DismissDialog(this);
        }

        /// <summary>Closes it without pressing a button (back).</summary>
        public void Cancel() => Dismiss();

        /// <summary>How the host's "screen" shows the open dialog.</summary>
        public virtual string Describe() => "dialog " + Widget.TextView.Quote(Title);
        /// <summary>The buttons the host's "dialog TEXT" can press.</summary>
        internal virtual IEnumerable<string> ButtonTexts => Enumerable.Empty<string>();
        /// <summary>Presses the button (or list item) with that text; false when there is none.</summary>
        internal virtual bool Press(string text) => false;
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class AlertDialog : Dialog
    {
        readonly SortedDictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>(Comparer<int>.Create((a, b) => b.CompareTo(a)));

        protected AlertDialog(Context context) : base(context) { }
        public string Message { get; private set; }
        public Drawable Icon { get; private set; }

        public void SetMessage(string message) => Message = message;
        public void SetIcon(int resId) => Icon = resId == 0 ? null : Context.Resources.GetDrawable(resId);
        public void SetIcon(Drawable icon) => Icon = icon;
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => buttons[(int)DialogButtonType.Positive] = (text, handler);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => buttons[(int)DialogButtonType.Negative] = (text, handler);

        public override string Describe()
        {
            var s = "dialog " + Widget.TextView.Quote(Title);
            if (Message != null) s += ": " + Widget.TextView.Quote(Message);
            if (Icon != null) s += " (icon)";
            return s;
        }

        internal override IEnumerable<string> ButtonTexts => buttons.Values.Select(b => b.Text);

        internal override bool Press(string text)
        {
            foreach (var kv in buttons)
            {
                if (!string.Equals(kv.Value.Text, text, StringComparison.OrdinalIgnoreCase)) continue;
                Dismiss();
                kv.Value.Handler?.Invoke(this, new DialogClickEventArgs(kv.Key));
                return true;
            }
            return false;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            public Builder(Context context) { this.context = context; }
            /// <summary>
            /// Create gives a dialog with no title, message or buttons, since this builder sets
            /// none; Android's builder applies what its setters were given.
            /// </summary>
            public AlertDialog Create() => new AlertDialog(context);
        }
    }

    /// <summary>Answered by the host's "date YYYY-MM-DD".</summary>
    public class DatePickerDialog : AlertDialog
    {
        readonly EventHandler<DateSetEventArgs> callBack;
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            this.callBack = callBack;
            UpdateDate(year, monthOfYear, dayOfMonth);
        }

        public DateTime Date { get; private set; }
        public void UpdateDate(int year, int monthOfYear, int dayOfMonth) => Date = new DateTime(year, monthOfYear + 1, dayOfMonth);

        public override string Describe() => "date picker " + Date.ToString("yyyy-MM-dd");
        internal override IEnumerable<string> ButtonTexts => new[] { "Set", "Cancel" };

        internal override bool Press(string text)
        {
            if (string.Equals(text, "Set", StringComparison.OrdinalIgnoreCase)) { SetDate(Date); return true; }
            if (string.Equals(text, "Cancel", StringComparison.OrdinalIgnoreCase)) { Cancel(); return true; }
            return false;
        }

        /// <summary>The user picks this date and presses Set.</summary>
        internal void SetDate(DateTime date)
        {
            Date = date.Date;
            Dismiss();
            callBack?.Invoke(this, new DateSetEventArgs(Date));
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) { Date = date; }
            public DateTime Date { get; }
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}
