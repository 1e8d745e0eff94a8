// Stand-in for the Android system that hosts the app (the part of Android that Mono.Android talks to): the main
// looper thread, the activity stack, dialogs and toasts on screen, results, broadcasts, services, and the
// launcher's commands. Tests and stubs/Launcher drive it in-process through Host.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using StackTrace = System.Diagnostics.StackTrace;
using DiagnosticListener = System.Diagnostics.DiagnosticListener;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Runtime
{
    public static class Host
    {
        const string C2dmRegister = "com.google.android.c2dm.intent.REGISTER";
        const string C2dmRegistration = "com.google.android.c2dm.intent.REGISTRATION";

        sealed class PendingResult
        {
            public Activity Requester;
            public int RequestCode;
            public Intent Intent;
            public bool Covered;
        }

        static readonly object gate = new object();
        static Looper ui;
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<(string Text, DateTime Until)> toasts = new List<(string, DateTime)>();
        static readonly List<string> lines = new List<string>();
        static readonly List<Exception> errors = new List<Exception>();
        static readonly Dictionary<Type, IntentService> services = new Dictionary<Type, IntentService>();
        static PendingResult pending;
        static int background;
        static int http;
        static string savedDocuments;
        static bool httpWatched;
        static int flushed;

        /// <summary>The app assembly of the current run.</summary>
        public static Assembly App { get; private set; }
        /// <summary>The app's [Application] object (its ApplicationContext).</summary>
        public static Application Application { get; private set; }
        /// <summary>The package, from Properties/AndroidManifest.xml beside the app assembly.</summary>
        public static string PackageName { get; private set; } = "com.Albelio.Buddy.Droid.Phone";
        /// <summary>The app's private folder (Environment.SpecialFolder.Personal): BUDDY_DATA_DIR, else a new temp folder.</summary>
        public static string DataDir { get; private set; }
        public static bool OnUiThread => ui != null && Thread.CurrentThread == ui.Thread;

        /// <summary>The activity on top of the stack, or null.</summary>
        public static Activity Top { get { lock (gate) return stack.LastOrDefault(); } }
        public static IReadOnlyList<Activity> Activities { get { lock (gate) return stack.ToList(); } }
        /// <summary>The top activity's dialog on top, or null: a covered activity's dialogs wait until it is on top again.</summary>
        public static Dialog OpenDialog => TopDialogs().LastOrDefault();
        /// <summary>Every toast's text shown in this run, oldest first.</summary>
        public static IReadOnlyList<string> Toasts { get { lock (gate) return shownToasts.ToList(); } }
        static readonly List<string> shownToasts = new List<string>();
        /// <summary>Exceptions the app let through (on the UI thread, in services, background tasks), oldest first.</summary>
        public static IReadOnlyList<Exception> Errors { get { lock (gate) return errors.ToList(); } }
        /// <summary>Wake locks held now: acquires minus releases.</summary>
        public static int WakeLocksHeld => OS.PowerManager.HeldWakeLocks;

        // ---------------------------------------------------------------- run

        /// <summary>
        /// Starts a run of the app: the UI thread, its private folder, the [Application] class (OnCreate), then the
        /// [Activity(MainLauncher = true)] one. Answers what appeared. A run already going is stopped first.
        /// </summary>
        public static string Start(Assembly app)
        {
            Stop();
            WatchHttp();
            lock (gate)
            {
                stack.Clear(); dialogs.Clear(); toasts.Clear(); shownToasts.Clear(); lines.Clear(); errors.Clear(); services.Clear();
                pending = null; flushed = 0;
            }
            OS.PowerManager.Reset();
            App = app;

            DataDir = Environment.GetEnvironmentVariable("BUDDY_DATA_DIR");
            if (string.IsNullOrEmpty(DataDir)) DataDir = Path.Combine(Path.GetTempPath(), "buddy-data-" + Guid.NewGuid().ToString("N").Substring(0, 12));
            DataDir = Path.GetFullPath(DataDir);
            Directory.CreateDirectory(DataDir);
            // SpecialFolder.Personal is the XDG documents folder on Linux (it must exist, else "" is answered).
            savedDocuments = Environment.GetEnvironmentVariable("XDG_DOCUMENTS_DIR");
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", DataDir);
            if (Environment.GetFolderPath(Environment.SpecialFolder.Personal) != DataDir)
                throw new InvalidOperationException("SpecialFolder.Personal does not follow XDG_DOCUMENTS_DIR here");

            ResourceTable.Load(app);
            PackageName = ReadPackageName(app) ?? PackageName;

            ui = new Looper();
            Invoke(() =>
            {
                var appType = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null && typeof(Application).IsAssignableFrom(t));
                Application = appType == null ? new Application() : Create<Application>(appType);
                Application.OnCreate();
                var main = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                if (main == null) Emit("no [Activity(MainLauncher = true)] in " + app.GetName().Name);
                else Launch(new Intent("android.intent.action.MAIN") { Target = main }, null, -1);
            });
            Settle();
            return Flush();
        }

        /// <summary>Ends the run: every activity is paused, stopped and destroyed, the UI thread ends, the private folder setting is restored.</summary>
        public static void Stop()
        {
            var looper = ui;
            if (looper == null) return;
            try
            {
                Invoke(() =>
                {
                    var all = Activities.AsEnumerable().Reverse().ToList();
                    var top = all.FirstOrDefault();
                    if (top != null)
                    {
                        TryReport(() => { if (top.IsResumed) top.PerformPause(); });
                        TryReport(top.PerformStop);
                    }
                    foreach (var a in all) TryReport(a.PerformDestroy);
                });
            }
            catch (TimeoutException) { }
            ui = null;
            looper.Quit();
            lock (gate) { stack.Clear(); dialogs.Clear(); pending = null; services.Clear(); }
            Application = null;
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", savedDocuments);
        }

        /// <summary>
        /// Runs one launcher command on the UI thread, lets the app settle, and answers what it printed and what
        /// appeared since the last answer (dialogs, toasts, activities, errors), one a line.
        /// </summary>
        public static string Execute(string commandLine)
        {
            if (ui == null) throw new InvalidOperationException("Host.Start has not been called");
            if (OnUiThread) throw new InvalidOperationException("Host.Execute cannot run on the UI thread");
            var words = Split(commandLine ?? "");
            string verb = words.Count == 0 ? "" : words[0].ToLowerInvariant();
            switch (verb)
            {
                case "":
                    break;
                case "quit":
                    Stop();
                    return Flush();
                case "wait":
                    if (words.Count != 2 || !int.TryParse(words[1], out int ms) || ms < 0) { Emit("usage: wait MS"); break; }
                    Thread.Sleep(ms);
                    break;
                case "pick":
                case "cancel":
                    Emit(Answer(verb, words));
                    break;
                default:
                    Invoke(() => Emit(Run(verb, words, commandLine)));
                    break;
            }
            Settle();
            return Flush();
        }

        /// <summary>What "screen" prints.</summary>
        public static string Screen() => Execute("screen");

        /// <summary>The view with that id name (Resource.Id) on the top activity, or null.</summary>
        public static T Find<T>(string idName) where T : View
        {
            var top = Top;
            var id = ResourceTable.Value("Id", idName);
            return top == null || id == null ? null : OnUi(() => top.FindViewById(id.Value) as T);
        }

        /// <summary>Runs code on the UI thread and waits for it (for reading or changing views from a test).</summary>
        public static void OnUi(Action action) => Invoke(action);
        public static T OnUi<T>(Func<T> func)
        {
            T result = default;
            Invoke(() => result = func());
            return result;
        }

        /// <summary>Answers the waiting StartActivityForResult (as the picker or sign-in screen would); false when none waits.</summary>
        public static bool AnswerActivityResult(Result resultCode, Intent data)
        {
            PendingResult p;
            lock (gate) { p = pending; pending = null; }
            if (p == null) return false;
            Post(() =>
            {
                if (p.Requester == null || p.Requester.IsDestroyed) return;
                p.Requester.PerformActivityResult(p.RequestCode, resultCode, data);
                if (p.Covered && Top == p.Requester && !p.Requester.IsResumed) p.Requester.PerformResume();
            });
            return true;
        }

        // ---------------------------------------------------------------- what the stand-in classes call

        /// <summary>Queues work for the UI thread; dropped when no run is going (as after the app's process ended).</summary>
        internal static void Post(Action action) => ui?.Post(_ => action(), null);

        internal static void RunOnUiThread(Action action)
        {
            if (OnUiThread) action(); else Post(action);
        }

        /// <summary>Runs work on the pool, counted so the host waits for it to finish.</summary>
        internal static void RunInBackground(Action work)
        {
            Interlocked.Increment(ref background);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                // On Android an exception escaping a background thread ends the app's process.
                // Here it is reported, and the work still counts as finished.
                try { work(); }
                catch (Exception e) { Report(e, "background work"); }
                finally { Interlocked.Decrement(ref background); }
            });
        }

        internal static Java.Lang.Object Wrap(object value) => value switch
        {
            null => null,
            Java.Lang.Object o => o,
            string s => new Java.Lang.String(s),
            _ => new Holder(value),
        };

        sealed class Holder : Java.Lang.Object
        {
            readonly object value;
            public Holder(object value) { this.value = value; }
            public override string ToString() => value.ToString();
        }

        internal static void CheckUiThread(string what)
        {
            // Android throws this only on a thread that has no prepared Looper. Here every thread
            // except the UI thread gets it once a run is going, and nothing is checked before
            // Start.
            if (ui != null && !OnUiThread) throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare() (" + what + " off the UI thread)");
        }

        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            if (intent.Target == null)
            {
                if (requestCode < 0) { Emit("started outside the app: " + intent); return; }
                var p = new PendingResult { Requester = from as Activity, RequestCode = requestCode, Intent = intent };
                lock (gate) pending = p;
                Emit("waiting for a result: " + DescribeRequest(intent));
                Post(() =>
                {
                    if (pending == p && p.Requester != null && p.Requester.IsResumed) { p.Covered = true; p.Requester.PerformPause(); }
                });
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(intent.Target))
                throw new Java.Lang.RuntimeException("ActivityNotFoundException: " + intent.Target.FullName + " is not an activity");
            Post(() => Launch(intent, from as Activity, requestCode));
        }

        internal static void Finish(Activity a) => Post(() => FinishNow(a));

        internal static void ShowDialog(Dialog d)
        {
            CheckUiThread("Dialog.Show");
            if (d.IsShowing) return;
            lock (gate) dialogs.Add(d);
            d.IsShowing = true;
            if (d.Context == Top) Emit(DescribeDialog(d));
        }

        internal static void DismissDialog(Dialog d)
        {
            lock (gate) dialogs.Remove(d);
            d.IsShowing = false;
        }

        internal static void ShowToast(Toast t)
        {
            CheckUiThread("Toast.Show");
            lock (gate)
            {
                // Android shows queued toasts one after another. Here several are listed at once,
                // each for its own 2 s (short) or 3.5 s (long), counted from when it was shown.
                toasts.Add((t.Text, DateTime.UtcNow.AddSeconds(t.Duration == ToastLength.Long ? 3.5 : 2)));
                shownToasts.Add(t.Text);
            }
            Emit("toast " + TextView.Quote(t.Text));
        }

        internal static ComponentName StartService(Intent intent)
        {
            if (intent.Target == null && intent.Action == C2dmRegister)
            {
                // The push service registers the app and answers with a registration id.
                var answer = new Intent(C2dmRegistration).AddCategory(PackageName).PutExtra("registration_id", "standin-" + Guid.NewGuid().ToString("N"));
                // Android's push service would answer with an id it issues. Here the REGISTRATION
                // broadcast is built in-process with a new random id on every call and reaches the
                // app's receivers on a later UI pass.
                Post(() => SendBroadcast(answer));
                return new ComponentName("com.google.android.gsf", "com.google.android.gsf.gtalkservice.PushMessagingRegistrar");
            }
            var type = intent.Target;
            if (type == null || !typeof(IntentService).IsAssignableFrom(type))
                throw new Java.Lang.RuntimeException("no service for " + intent);
            // On Android an IntentService is created, with OnCreate run on the main thread, and it
            // handles intents one at a time in arrival order on its own worker, then gets
            // OnDestroy once the queue is empty. Here OnCreate runs on a pool thread, and the lock
            // on the service allows one intent at a time with no fixed order. The service is never
            // destroyed during the run.
            RunInBackground(() =>
            {
                IntentService service;
                lock (gate)
                    if (!services.TryGetValue(type, out service))
                    {
                        services[type] = service = Create<IntentService>(type);
                        service.OnCreate();
                    }
                lock (service) service.HandleIntent(intent);
            });
            return new ComponentName(PackageName, type.FullName);
        }

        /// <summary>Delivers the intent to each [BroadcastReceiver] of the app whose [IntentFilter] matches; answers their names.</summary>
        internal static IList<string> SendBroadcast(Intent intent)
        {
            var found = new List<string>();
            foreach (var type in App?.GetTypes() ?? Type.EmptyTypes)
            {
                if (!typeof(BroadcastReceiver).IsAssignableFrom(type) || type.IsAbstract) continue;
                // Only actions and categories are compared, while Android's filters also check
                // data and MIME types. Each matching receiver is created and run on a later UI
                // pass. Unlike Android's sendBroadcast, this returns the matched receivers' names.
                bool match = type.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
                    f.Actions.Contains(intent.Action) && intent.Categories.All(c => (f.Categories ?? new string[0]).Contains(c)));
                if (!match) continue;
                found.Add(type.Name);
                Post(() =>
                {
                    var receiver = Create<BroadcastReceiver>(type);
                    receiver.OnReceive(Application, intent);
                });
            }
            return found;
        }

        internal static void Report(Exception e, string context = null)
        {
            while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null) e = e.InnerException;
            lock (gate) errors.Add(e);
            var frame = new StackTrace(e, false).GetFrames()?.Select(f => f.GetMethod()).FirstOrDefault(m => m?.DeclaringType?.Assembly == App);
            Emit("error" + (context == null ? "" : " (" + context + ")") + ": " + e.GetType().Name + ": " + e.Message
                + (frame == null ? "" : " at " + Where(frame)));
        }

        /// <summary>"Class.Method" of app code, seen through async state machines and lambdas.</summary>
        static string Where(MethodBase m)
        {
            static string Inner(string name)
            {
                var n = name.TrimStart('<');
                int end = n.IndexOf('>');
                return end > 0 ? n.Substring(0, end) : name;
            }
            var type = m.DeclaringType;
            string method = m.Name;
            while (type.Name.StartsWith("<") && type.DeclaringType != null)
            {
                if (!type.Name.StartsWith("<>")) method = Inner(type.Name);
                type = type.DeclaringType;
            }
            return type.Name + "." + Inner(method);
        }

        // ---------------------------------------------------------------- activities

        static void Launch(Intent intent, Activity caller, int requestCode)
        {
            var type = intent.Target;
            Activity a;
            // On Android an exception thrown by an activity's constructor or OnCreate ends the
            // app's process. Here both are reported and the run goes on. After a failed OnCreate,
            // the activity leaves the stack and the one below is resumed again.
            try { a = Create<Activity>(type); }
            catch (Exception e) { Report(e, "could not open " + type.Name); return; }
            a.Intent = intent;
            a.Title = Label(type);
            a.Caller = caller;
            a.RequestCode = requestCode;
            var prev = Top;
            if (prev != null && prev.IsResumed) prev.PerformPause();
            lock (gate) stack.Add(a);
            int mark = Mark();
            try { a.PerformCreate(null); }
            catch (Exception e)
            {
                lock (gate) stack.Remove(a);
                Report(e, "could not open " + type.Name);
                if (prev != null && Top == prev && !prev.IsResumed) prev.PerformResume();
                return;
            }
            lock (gate) lines.Insert(Math.Max(mark, flushed), "→ " + Name(a) + (a.IsFinishing ? " (finished at once)" : ""));
            if (!a.IsFinishing)
            {
                a.PerformStart();
                a.PerformResume();
            }
            if ((intent.Flags & (ActivityFlags.NewTask | ActivityFlags.ClearTask)) == (ActivityFlags.NewTask | ActivityFlags.ClearTask))
            {
                // The task is cleared: every activity below the new one goes.
                List<Activity> old;
                lock (gate)
                {
                    old = stack.Where(x => x != a).Reverse().ToList();
                    stack.RemoveAll(x => x != a);
                    dialogs.RemoveAll(d => old.Contains(d.Context as Activity));
                    if (pending != null && old.Contains(pending.Requester)) pending = null;
                }
                foreach (var o in old) o.IsFinishing = true;
                prev?.PerformStop();
                foreach (var o in old) o.PerformDestroy();
                return;
            }
            prev?.PerformStop();
        }

        static void FinishNow(Activity a)
        {
            bool wasTop;
            lock (gate)
            {
                int i = stack.IndexOf(a);
                if (i < 0) return;
                wasTop = i == stack.Count - 1;
                stack.RemoveAt(i);
                dialogs.RemoveAll(d => d.Context == a);
                if (pending?.Requester == a) pending = null;
            }
            if (a.IsResumed) a.PerformPause();
            if (wasTop)
            {
                // When the last activity finishes, Android shows the home screen. Here the stack
                // is simply left empty, and later commands answer that no screen is open.
                var below = Top;
                if (below != null)
                {
                    // Android delivers the result to the requesting activity wherever it sits in
                    // the task. Here it arrives only when the finishing activity was on top and
                    // its caller is the activity right below.
                    if (a.RequestCode >= 0 && a.Caller == below) below.PerformActivityResult(a.RequestCode, a.ResultCode, a.ResultData);
                    if (!below.IsStarted) { below.PerformRestart(); below.PerformStart(); }
                    below.PerformResume();
                    Emit("← " + Name(below));
                    foreach (var d in TopDialogs()) Emit(DescribeDialog(d));
                }
                else Emit("(no screen left: the app is closed)");
            }
            a.PerformStop();
            a.PerformDestroy();
        }

        static string Label(Type type)
        {
            string label = type.GetCustomAttribute<ActivityAttribute>()?.Label;
            if (label == null) return type.Name;
            try { return ResourceTable.ResolveText(label); } catch (Exception) { return label; }
        }

        static string Name(Activity a) => a.GetType().Name + " " + TextView.Quote(a.Title);

        static T Create<T>(Type type) where T : class
        {
            var ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
            if (ctor != null) return (T)ctor.Invoke(null);
            ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, new[] { typeof(IntPtr), typeof(JniHandleOwnership) });
            if (ctor != null) return (T)ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer });
            throw new Java.Lang.RuntimeException("Unable to instantiate " + type.FullName + ": no usable constructor");
        }

        static string ReadPackageName(Assembly app)
        {
            var path = Path.Combine(Path.GetDirectoryName(app.Location) ?? ".", "Properties", "AndroidManifest.xml");
            try { return File.Exists(path) ? (string)XDocument.Load(path).Root?.Attribute("package") : null; }
            catch (Exception) { return null; }
        }

        static string DescribeRequest(Intent intent)
        {
            var target = intent.Action == Intent.ActionChooser ? intent.Extras?.Raw(Intent.ExtraIntent) as Intent : null;
            var title = intent.Extras?.GetString(Intent.ExtraTitle);
            var shown = target ?? intent;
            return (title != null ? TextView.Quote(title) + " " : "") + (shown.Action ?? "") + (shown.Type != null ? " " + shown.Type : "")
                + " (answer with: pick FILE, or cancel)";
        }

        // ---------------------------------------------------------------- commands

        static string Run(string verb, List<string> w, string line)
        {
            var top = Top;
            switch (verb)
            {
                case "screen": return ScreenText();
                case "back": return Back();
                case "start": return StartCommand(w);
                case "broadcast": return BroadcastCommand(w);
            }
            if (top == null) return "no screen is open";
            switch (verb)
            {
                case "tap":
                    if (w.Count == 2) return Tap(top, w[1]);
                    if (w.Count == 4) return TapInRow(top, w[1], w[2], w[3]);
                    return "usage: tap ID | tap LIST ROW ID";
                case "item": return w.Count == 3 ? Item(top, w[1], w[2]) : "usage: item LIST ROW";
                case "type": return w.Count >= 2 ? TypeText(top, w[1], RestAfter(line, 2)) : "usage: type ID TEXT";
                case "check": return w.Count == 2 ? Check(top, w[1]) : "usage: check ID";
                case "select": return w.Count == 3 ? Select(top, w[1], w[2]) : "usage: select ID ROW";
                case "dialog": return w.Count >= 2 ? PressDialog(RestAfter(line, 1)) : "usage: dialog BUTTONTEXT";
                case "date": return w.Count == 2 ? Date(w[1]) : "usage: date YYYY-MM-DD";
                case "swipe": return w.Count == 2 ? Swipe(top, w[1]) : "usage: swipe left|right";
            }
            return "unknown command: " + verb + " (commands: screen, tap, item, type, check, select, dialog, date, pick, cancel, swipe, back, start, broadcast, wait, quit)";
        }

        static string Blocked()
        {
            if (pending != null) return "a result is awaited: answer with pick FILE or cancel";
            if (OpenDialog != null) return "a dialog is open: answer it with dialog BUTTONTEXT (or back)";
            return null;
        }

        static View FindView(View root, string idName, out string problem)
        {
            problem = null;
            var id = ResourceTable.Value("Id", idName);
            if (id == null) { problem = "unknown id: " + idName; return null; }
            var v = root.FindViewById(id.Value);
            if (v == null) problem = "no view with id " + idName + " on this screen";
            return v;
        }

        static string CanTouch(View v, string idName)
        {
            if (!Layouts.IsShown(v)) return idName + " is not shown";
            if (!v.Enabled) return idName + " is disabled";
            return null;
        }

        static string Tap(Activity top, string idName)
        {
            var v = FindView(top.ContentRoot, idName, out var problem);
            if (v == null) return problem;
            var why = Blocked() ?? CanTouch(v, idName);
            if (why != null) return why;
            // Android delivers a tap to the view as touch events through the window. Here the
            // view's PerformClick is called directly once the checks above pass.
            v.PerformClick();
            return null;
        }

        static AdapterView<T> List<T>(Activity top, string idName, out string problem) where T : class, IAdapter
        {
            var v = FindView(top.ContentRoot, idName, out problem);
            if (v == null) return null;
            if (v is AdapterView<T> list) { list.Layout(); return list; }
            problem = idName + " is not a " + (typeof(T) == typeof(ISpinnerAdapter) ? "spinner" : "list or grid");
            return null;
        }

        static View Row<T>(AdapterView<T> list, string rowText, out string problem) where T : class, IAdapter
        {
            problem = null;
            if (!int.TryParse(rowText, out int row) || row < 0 || row >= list.Rows.Count)
            {
                problem = "no row " + rowText + " (the list has " + list.Rows.Count + " rows)";
                return null;
            }
            return list.Rows[row];
        }

        static string TapInRow(Activity top, string listName, string rowText, string idName)
        {
            var list = List<IListAdapter>(top, listName, out var problem);
            var row = list == null ? null : Row(list, rowText, out problem);
            if (row == null) return problem;
            var v = FindView(row, idName, out problem);
            if (v == null) return problem + " in row " + rowText;
            var why = Blocked() ?? CanTouch(list, listName) ?? CanTouch(v, idName);
            if (why != null) return why;
            v.PerformClick();
            return null;
        }

        static string Item(Activity top, string listName, string rowText)
        {
            var list = List<IListAdapter>(top, listName, out var problem);
            var row = list == null ? null : Row(list, rowText, out problem);
            if (row == null) return problem;
            var why = Blocked() ?? CanTouch(list, listName);
            if (why != null) return why;
            int position = int.Parse(rowText);
            list.PerformItemClick(row, position, list.GetItemIdAtPosition(position));
            return null;
        }

        static string TypeText(Activity top, string idName, string text)
        {
            var v = FindView(top.ContentRoot, idName, out var problem);
            if (v == null) return problem;
            if (!(v is EditText field)) return idName + " is not a text field";
            var why = Blocked() ?? CanTouch(v, idName);
            if (why != null) return why;
            field.RequestFocus();
            // A keyboard on Android enters text one key at a time. Here the whole text is set in a
            // single assignment, with focus given before and taken away after.
            field.Text = text;
            field.ClearFocus();
            return null;
        }

        static string Check(Activity top, string idName)
        {
            var v = FindView(top.ContentRoot, idName, out var problem);
            if (v == null) return problem;
            if (!(v is CompoundButton)) return idName + " is not a check box or radio button";
            var why = Blocked() ?? CanTouch(v, idName);
            if (why != null) return why;
            v.PerformClick();
            return null;
        }

        static string Select(Activity top, string idName, string rowText)
        {
            var spinner = List<ISpinnerAdapter>(top, idName, out var problem);
            if (spinner == null) return problem;
            if (!int.TryParse(rowText, out int row) || row < 0 || row >= spinner.Count) return "no row " + rowText + " (the spinner has " + spinner.Count + " rows)";
            var why = Blocked() ?? CanTouch(spinner, idName);
            if (why != null) return why;
            spinner.Select(row, true);
            return null;
        }

        static string PressDialog(string text)
        {
            var d = OpenDialog;
            if (d == null) return "no dialog is open";
            if (d.Press(text)) return null;
            return "the dialog has no button " + TextView.Quote(text) + " (buttons: " + string.Join(", ", d.ButtonTexts.Select(TextView.Quote)) + ")";
        }

        static string Date(string text)
        {
            if (!(OpenDialog is DatePickerDialog picker)) return "no date picker is open";
            if (!DateTime.TryParseExact(text, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out var date)) return "usage: date YYYY-MM-DD";
            picker.SetDate(date);
            return null;
        }

        static string Answer(string verb, List<string> w)
        {
            if (pending == null) return "nothing is waiting for a result";
            if (verb == "cancel") { AnswerActivityResult(Result.Canceled, null); return null; }
            if (w.Count < 2) return "usage: pick FILE";
            var path = Path.GetFullPath(string.Join(" ", w.Skip(1)));
            if (!File.Exists(path)) return "no such file: " + path;
            // Android pickers most often answer with a content URI. Here the answer carries a file
            // URI for the picked path.
            AnswerActivityResult(Result.Ok, new Intent().SetData(Net.Uri.FromFile(new Java.IO.File(path))));
            return null;
        }

        static string Swipe(Activity top, string direction)
        {
            if (direction != "left" && direction != "right") return "usage: swipe left|right";
            var why = Blocked();
            if (why != null) return why;
            float from = direction == "left" ? 600 : 120, to = direction == "left" ? 120 : 600, y = 640;
            long t0 = Environment.TickCount64;
            // A finger on Android yields a stream of Move events. Here the top activity gets only
            // a Down, one Move halfway and an Up, each 50 ms apart.
            top.DispatchTouchEvent(MotionEvent.Obtain(t0, t0, MotionEventActions.Down, from, y, 0));
            top.DispatchTouchEvent(MotionEvent.Obtain(t0, t0 + 50, MotionEventActions.Move, (from + to) / 2, y, 0));
            top.DispatchTouchEvent(MotionEvent.Obtain(t0, t0 + 100, MotionEventActions.Up, to, y, 0));
            return null;
        }

        static string Back()
        {
            if (pending != null) { AnswerActivityResult(Result.Canceled, null); return null; }
            var d = OpenDialog;
            if (d != null) { d.Cancel(); return null; }
            var top = Top;
            if (top == null) return "no screen is open";
            top.OnBackPressed();
            return null;
        }

        static string StartCommand(List<string> w)
        {
            if (w.Count < 2) return "usage: start ACTIVITY key=value…";
            var types = App.GetTypes().Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            var type = types.FirstOrDefault(t => t.FullName == w[1]) ?? types.FirstOrDefault(t => t.Name == w[1])
                ?? types.FirstOrDefault(t => string.Equals(t.Name, w[1], StringComparison.OrdinalIgnoreCase));
            if (type == null) return "no activity " + w[1] + " in " + App.GetName().Name;
            var intent = new Intent(Application, type);
            var bad = PutExtras(intent, w.Skip(2));
            if (bad != null) return bad;
            StartActivity(Application, intent, -1);
            return null;
        }

        static string BroadcastCommand(List<string> w)
        {
            if (w.Count < 2) return "usage: broadcast ACTION key=value…";
            var intent = new Intent(w[1]);
            // Push broadcasts on Android carry the receiving app's package as a category, so
            // adding it here lets the app's push receivers' filters match.
            if (w[1].StartsWith("com.google.android.c2dm.") || w[1].StartsWith("com.google.android.gcm.")) intent.AddCategory(PackageName);
            var bad = PutExtras(intent, w.Skip(2));
            if (bad != null) return bad;
            var to = SendBroadcast(intent);
            return to.Count == 0 ? "no receiver for " + w[1] : "delivered to " + string.Join(", ", to);
        }

        static string PutExtras(Intent intent, IEnumerable<string> pairs)
        {
            foreach (var pair in pairs)
            {
                int eq = pair.IndexOf('=');
                if (eq <= 0) return "not key=value: " + pair;
                string key = pair.Substring(0, eq), value = pair.Substring(eq + 1);
                if (int.TryParse(value, out int i)) intent.PutExtra(key, i);
                else if (value == "true" || value == "false") intent.PutExtra(key, value == "true");
                else if (value.StartsWith("@"))
                {
                    var path = Path.GetFullPath(value.Substring(1));
                    if (!File.Exists(path)) return "no such file: " + path;
                    intent.PutExtra(key, File.ReadAllBytes(path));
                }
                else intent.PutExtra(key, value);
            }
            return null;
        }

        // ---------------------------------------------------------------- screen

        static string ScreenText()
        {
            var top = Top;
            var sb = new StringBuilder();
            if (top == null) sb.AppendLine("no screen is open");
            else
            {
                foreach (var list in Layouts.Walk(top.ContentRoot).OfType<AdapterView>().ToList()) LayOut(list);
                sb.AppendLine(Name(top));
                PrintTree(sb, top.ContentRoot, "  ", false);
            }
            foreach (var d in TopDialogs()) sb.AppendLine(DescribeDialog(d));
            lock (gate)
            {
                toasts.RemoveAll(t => t.Until < DateTime.UtcNow);
                foreach (var t in toasts) sb.AppendLine("toast " + TextView.Quote(t.Text));
            }
            if (pending != null) sb.AppendLine("waiting for a result: " + DescribeRequest(pending.Intent));
            if (WakeLocksHeld != 0) sb.AppendLine("wake locks held: " + WakeLocksHeld);
            return sb.ToString().TrimEnd('\n');
        }

        static void LayOut(AdapterView v)
        {
            switch (v)
            {
                case AdapterView<IListAdapter> l: l.Layout(); break;
                case AdapterView<ISpinnerAdapter> s: s.Layout(); break;
            }
        }

        static void PrintTree(StringBuilder sb, View v, string indent, bool hidden)
        {
            bool hiddenHere = hidden || v.Visibility != ViewStates.Visible;
            if (Notable(v)) sb.Append(indent).AppendLine(Line(v, hidden));
            if (v is AdapterView<IListAdapter> list)
            {
                for (int i = 0; i < list.Rows.Count; i++)
                {
                    var row = list.Rows[i];
                    var parts = Layouts.Walk(row).Where(x => x == row ? (x.Id != View.NoId || x.Describe() != null) : x.Id != View.NoId).Select(x => Line(x, false));
                    sb.Append(indent).Append("  row ").Append(i).Append(": ").AppendLine(string.Join(" | ", parts));
                }
                return;
            }
            if (v is ViewGroup g && !(v is AdapterView))
                for (int i = 0; i < g.ChildCount; i++) PrintTree(sb, g.GetChildAt(i), indent, hiddenHere);
        }

        /// <summary>Views with an id, and views whose Describe comes from outside the plain widget namespaces (banner, map…).</summary>
        static bool Notable(View v)
        {
            if (v.Id != View.NoId && v.Id != Android.Resource.Id.Content) return true;
            var ns = v.GetType().GetMethod(nameof(View.Describe)).DeclaringType.Namespace;
            return ns != "Android.Views" && ns != "Android.Widget" && ns != "Android.Webkit" && v.Describe() != null;
        }

        static string Line(View v, bool hiddenByParent)
        {
            var sb = new StringBuilder(v.GetType().Name);
            var name = v.Id == View.NoId ? null : ResourceTable.IdName(v.Id);
            if (name != null) sb.Append(' ').Append(name);
            if (v is AdapterView<IListAdapter> list) sb.Append(' ').Append(list.Rows.Count).Append(list.Rows.Count == 1 ? " row" : " rows");
            var d = v.Describe();
            if (d != null) sb.Append(' ').Append(d);
            if (!v.Enabled) sb.Append(" disabled");
            if (v.Visibility == ViewStates.Gone) sb.Append(" gone");
            else if (v.Visibility == ViewStates.Invisible) sb.Append(" invisible");
            else if (hiddenByParent) sb.Append(" hidden");
            return sb.ToString();
        }

        /// <summary>The top activity's open dialogs, oldest first.</summary>
        static List<Dialog> TopDialogs() { lock (gate) return dialogs.Where(d => d.Context == stack.LastOrDefault()).ToList(); }

        static string DescribeDialog(Dialog d)
        {
            var buttons = d.ButtonTexts.Select(b => "[" + b + "]").ToList();
            return d.Describe() + (buttons.Count == 0 ? "" : " " + string.Join(" ", buttons));
        }

        // ---------------------------------------------------------------- plumbing

        static void Emit(string line)
        {
            if (string.IsNullOrEmpty(line)) return;
            lock (gate) lines.Add(line);
        }

        static int Mark() { lock (gate) return lines.Count; }

        /// <summary>The lines not yet answered.</summary>
        static string Flush()
        {
            lock (gate)
            {
                var text = string.Join("\n", lines.Skip(flushed));
                flushed = lines.Count;
                return text;
            }
        }

        static void TryReport(Action a)
        {
            try { a(); } catch (Exception e) { Report(e); }
        }

        /// <summary>Runs the action on the UI thread and waits; what it throws is reported.</summary>
        static void Invoke(Action action)
        {
            var looper = ui ?? throw new InvalidOperationException("Host.Start has not been called");
            if (OnUiThread) { action(); return; }
            using var done = new ManualResetEventSlim();
            looper.Post(_ => { try { action(); } finally { done.Set(); } }, null);
            // Android reports an app as not responding when its main thread leaves input
            // unanswered for about five seconds. Here the caller waits up to 30 s and then gets a
            // TimeoutException, while the UI thread goes on with the work.
            if (!done.Wait(TimeSpan.FromSeconds(30))) throw new TimeoutException("the UI thread did not answer within 30 s");
        }

        /// <summary>Waits until no UI work is queued or running, no async void handler is pending, and no counted
        /// background work or HTTP request is running, for 300 ms together; at most 10 s.</summary>
        static void Settle()
        {
            var sw = Stopwatch.StartNew();
            long quietSince = 0;
            while (sw.ElapsedMilliseconds < 10000)
            {
                var looper = ui;
                if (looper == null) return;
                bool idle = looper.Outstanding == 0 && looper.Operations <= 0 && Volatile.Read(ref background) == 0 && Volatile.Read(ref http) <= 0;
                if (!idle) quietSince = sw.ElapsedMilliseconds;
                else if (sw.ElapsedMilliseconds - quietSince >= 300) return;
                Thread.Sleep(10);
            }
            Emit("(the app is still busy after 10 s)");
        }

        static List<string> Split(string line)
        {
            var words = new List<string>();
            var cur = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted) { if (any) words.Add(cur.ToString()); cur.Clear(); any = false; }
                else { cur.Append(c); any = true; }
            }
            if (any) words.Add(cur.ToString());
            return words;
        }

        /// <summary>The raw text after the first n words (spaces kept).</summary>
        static string RestAfter(string line, int n)
        {
            int i = 0;
            for (int k = 0; k < n; k++)
            {
                while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
                while (i < line.Length && !char.IsWhiteSpace(line[i])) i++;
            }
            if (i < line.Length) i++;
            return line.Substring(Math.Min(i, line.Length));
        }

        /// <summary>Counts HTTP requests in flight in this process (HttpClient's diagnostic events), so settling waits for answers.</summary>
        static void WatchHttp()
        {
            if (httpWatched) return;
            httpWatched = true;
            DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
        }

        sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this, (Predicate<string>)(_ => true));
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref http);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref http);
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }

        /// <summary>Android's main looper: one thread running posted work in order, also the SynchronizationContext
        /// that awaited continuations come back to. Counts queued work and pending async void handlers.</summary>
        sealed class Looper : SynchronizationContext
        {
            readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
            int outstanding, operations;
            public readonly Thread Thread;

            public Looper()
            {
                Thread = new Thread(Loop) { IsBackground = true, Name = "main" };
                Thread.Start();
            }

            public int Outstanding => Volatile.Read(ref outstanding);
            public int Operations => Volatile.Read(ref operations);

            void Loop()
            {
                SetSynchronizationContext(this);
                foreach (var (callback, state) in queue.GetConsumingEnumerable())
                {
                    // Android ends the app's process on an exception that escapes work on the main
                    // thread. Here the exception is reported, and the loop goes on with the next
                    // queued item.
                    try { callback(state); }
                    catch (Exception e) { Report(e); }
                    finally { Interlocked.Decrement(ref outstanding); }
                }
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                Interlocked.Increment(ref outstanding);
                try { queue.Add((d, state)); }
                catch (InvalidOperationException) { Interlocked.Decrement(ref outstanding); }
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == Thread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                Exception error = null;
                Post(_ => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, null);
                done.Wait();
                if (error != null) throw error;
            }

            public override void OperationStarted() => Interlocked.Increment(ref operations);
            public override void OperationCompleted() => Interlocked.Decrement(ref operations);
            public override SynchronizationContext CreateCopy() => this;

            public void Quit()
            {
                queue.CompleteAdding();
                if (Thread.CurrentThread != Thread) Thread.Join(5000);
            }
        }
    }
}
