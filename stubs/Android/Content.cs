// Stand-in for Android's content classes (Mono.Android: Android.Content, .Content.Res, .Content.PM, Android.Net,
// Android.Database, Android.Provider): Context, Intent, broadcast receivers, resources, content resolver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";

        protected Context() { }
        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public virtual Context ApplicationContext => Host.Application;
        public virtual Res.Resources Resources => Res.Resources.System;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        /// <summary>
        /// There is no flag check here: Android throws when a context that is not an activity
        /// starts an activity without ActivityFlags.NewTask.
        /// </summary>
        public virtual void StartActivity(Intent intent) => Host.StartActivity(this, intent, -1);
        public virtual ComponentName StartService(Intent intent) => Host.StartService(intent);
        public virtual void SendBroadcast(Intent intent) => Host.SendBroadcast(intent);
        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// Only these two names give a service here; names Android serves, such as window or
        /// notification, give null.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            InputMethodService => new Views.InputMethods.InputMethodManager(),
            LayoutInflaterService => new Views.LayoutInflater(this),
            _ => null,
        };
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public interface IDialogInterface { void Dismiss(); void Cancel(); }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly Bundle extras = new Bundle();
        readonly List<string> categories = new List<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type) { Target = type; }

        public string Action { get; set; }
        public Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        /// <summary>The class the intent names (an explicit intent), or null. (Android's own Component is a ComponentName.)</summary>
        internal Type Target { get; set; }
        public ICollection<string> Categories => categories;
        /// <summary>The extras, or null when none were put (as on Android).</summary>
        public Bundle Extras => extras.Size() == 0 ? null : new Bundle(extras);

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetData(Net.Uri data) { Data = data; return this; }
        public Intent SetClass(Context packageContext, Type type) { Target = type; return this; }
        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent PutExtra(string name, string value) { extras.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { extras.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { extras.PutLong(name, value); return this; }
        public Intent PutExtra(string name, bool value) { extras.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, byte[] value) { extras.PutByteArray(name, value); return this; }
        public Intent PutExtra(string name, Intent value) { extras.Put(name, value); return this; }

        public string GetStringExtra(string name) => extras.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => extras.GetInt(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.GetBoolean(name, defaultValue);

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Target != null) parts.Add(Target.Name);
            if (Action != null) parts.Add(Action);
            if (Type != null) parts.Add(Type);
            if (Data != null) parts.Add(Data.ToString());
            if (extras.Size() > 0) parts.Add(extras.ToString());
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTask = 0x8000 }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);

        public Result ResultCode { get; set; }
        public string ResultData { get; set; }
        /// <summary>
        /// The extras are dropped here; Android keeps them as the result extras.
        /// </summary>
        public void SetResult(Result code, string data, Bundle extras) { ResultCode = code; ResultData = data; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Permission { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.Content.Res
{
    /// <summary>The app's resources: values come from its Resources/ folder through the Resource class.</summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();
        public Util.DisplayMetrics DisplayMetrics { get; } = Util.DisplayMetrics.Screen;
        public string GetString(int id) => ResourceTable.GetString(id);
        public string[] GetStringArray(int id) => ResourceTable.GetStringArray(id);
        /// <summary>
        /// This is always a bitmap here; on Android an XML drawable resource gives its own drawable
        /// type.
        /// </summary>
        public Graphics.Drawables.Drawable GetDrawable(int id) => new Graphics.Drawables.BitmapDrawable(this, Graphics.BitmapFactory.DecodeResource(this, id));

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.Net
{
    /// <summary>A content address; picked files are file:// addresses.</summary>
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri(new global::System.Uri(global::System.IO.Path.GetFullPath(file.Path)).AbsoluteUri);
        /// <summary>The local path of a file address.</summary>
        public string Path => global::System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? (u.IsFile ? u.LocalPath : u.AbsolutePath) : text;
        public override string ToString() => text;
        public override bool Equals(object o) => o is Uri u && u.text == text;
        public override int GetHashCode() => text.GetHashCode();
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public string Path { get; }
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        bool MoveToFirst();
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public static class Images
        {
            public static class Media
            {
                public static class InterfaceConsts { public const string Data = "_data"; }
            }
        }
    }
}

namespace Android.Content
{
    /// <summary>Answers queries and streams for file addresses (what a picked image is here).</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        public Stream OpenInputStream(Net.Uri uri)
        {
            // This opens the address's path on local disk; Android opens content addresses through
            // their provider, which this does not do.
            try { return File.OpenRead(uri.Path); }
            catch (Exception e) { throw new Java.IO.FileNotFoundException(uri + ": " + e.Message); }
        }

        /// <summary>
        /// Selection, arguments and sort order are ignored, and any existing file gives a one-row
        /// cursor; Android gives null for a file address, since only content addresses reach a
        /// provider.
        /// </summary>
        public Database.ICursor Query(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
            => File.Exists(uri.Path) ? new FileCursor(uri, projection ?? new[] { Provider.MediaStore.Images.Media.InterfaceConsts.Data }) : null;

        /// <summary>One row describing the file: _data is its path.</summary>
        sealed class FileCursor : Database.ICursor
        {
            readonly Net.Uri uri; readonly string[] columns; int position = -1;
            public FileCursor(Net.Uri uri, string[] columns) { this.uri = uri; this.columns = columns; }
            public bool MoveToFirst() { position = 0; return true; }
            public int GetColumnIndexOrThrow(string columnName)
            {
                int i = Array.IndexOf(columns, columnName);
                // This throws an ArgumentException here; Android throws IllegalArgumentException.
                return i >= 0 ? i : throw new ArgumentException("column '" + columnName + "' does not exist");
            }
            public string GetString(int columnIndex)
            {
                if (position != 0) throw new InvalidOperationException("CursorIndexOutOfBoundsException: Index " + position + " requested, with a size of 1");
                return columns[columnIndex] == Provider.MediaStore.Images.Media.InterfaceConsts.Data ? uri.Path : null;
            }
            public void Dispose() { }
        }
    }
}
