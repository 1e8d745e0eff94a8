// Stand-in for Android's OS classes (Mono.Android: Android.OS): Bundle, AsyncTask (background work on the pool,
// results on the UI thread), PowerManager wake locks (counted by the host).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(Bundle b) { PutAll(b); }

        internal void Put(string key, object value) => map[key] = value;
        T Get<T>(string key, T defaultValue) => map.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public int Size() => map.Count;
        public bool ContainsKey(string key) => map.ContainsKey(key);
        public void PutAll(Bundle b) { foreach (var kv in b.map) map[kv.Key] = kv.Value; }

        public void PutString(string key, string value) => Put(key, value);
        public void PutInt(string key, int value) => Put(key, value);
        public void PutLong(string key, long value) => Put(key, value);
        public void PutBoolean(string key, bool value) => Put(key, value);
        public void PutByteArray(string key, byte[] value) => Put(key, value);

        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public byte[] GetByteArray(string key) => Get<byte[]>(key, null);
        internal object Raw(string key) => map.TryGetValue(key, out var v) ? v : null;

        public override string ToString() => "Bundle[{" + string.Join(", ", map.Select(kv => kv.Key + "=" + Show(kv.Value))) + "}]";
        static string Show(object v) => v is byte[] b ? "byte[" + b.Length + "]" : v is bool x ? (x ? "true" : "false") : v?.ToString() ?? "null";
    }

    public static class Build
    {
        /// <summary>The stand-in device's model name.</summary>
        public static string Model => "Android host stand-in";
    }

    public enum AsyncTaskStatus { Pending, Running, Finished }

    /// <summary>DoInBackground runs on the pool; OnPreExecute, OnPostExecute and OnCancelled on the UI thread.</summary>
    public abstract class AsyncTask : Java.Lang.Object
    {
        int cancelled;
        public AsyncTaskStatus Status { get; private set; } = AsyncTaskStatus.Pending;
        public bool IsCancelled => cancelled != 0;

        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);
        protected virtual void OnPreExecute() { }
        protected virtual void OnPostExecute(Java.Lang.Object result) { }
        protected virtual void OnCancelled() { }

        /// <summary>
        /// mayInterruptIfRunning is ignored here, and the background work always runs to its end;
        /// Android's AsyncTask interrupts its worker thread when the argument is true.
        /// </summary>
        public bool Cancel(bool mayInterruptIfRunning) => Interlocked.Exchange(ref cancelled, 1) == 0 && Status != AsyncTaskStatus.Finished;

        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            if (Status != AsyncTaskStatus.Pending) throw new InvalidOperationException("Cannot execute task: the task has already been executed");
            Status = AsyncTaskStatus.Running;
            OnPreExecute();
            var ui = SynchronizationContext.Current;
            void post(Action a) { if (ui != null) ui.Post(_ => a(), null); else Host.Post(a); }
            Host.RunInBackground(() =>
            {
                Java.Lang.Object result = null;
                Exception error = null;
                try { result = DoInBackground(@params); } catch (Exception e) { error = e; }
                post(() =>
                {
                    Status = AsyncTaskStatus.Finished;
                    // A failure in DoInBackground surfaces here as a RuntimeException thrown on
                    // the UI side; Android throws it on the background thread, and there too
                    // neither OnPostExecute nor OnCancelled runs.
                    if (error != null) throw new Java.Lang.RuntimeException("An error occurred while executing doInBackground(): " + error.Message, error);
                    if (IsCancelled) OnCancelled(); else OnPostExecute(result);
                });
            });
            return this;
        }
    }

    public enum WakeLockFlags { Partial = 1, Full = 26 }

    public sealed class PowerManager : Java.Lang.Object
    {
        internal static readonly PowerManager Instance = new PowerManager();
        static int held;
        /// <summary>Wake locks held now (acquires minus releases), over all locks.</summary>
        public static int HeldWakeLocks => held;
        internal static void Reset() => held = 0;

        public static PowerManager FromContext(Content.Context context) => Instance;
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock(tag);

        public sealed class WakeLock : Java.Lang.Object
        {
            int count;
            internal WakeLock(string tag) { Tag = tag; }
            public string Tag { get; }
            public void Acquire() { Interlocked.Increment(ref count); Interlocked.Increment(ref held); }
            public void Release()
            {
                if (Interlocked.Decrement(ref count) < 0) { Interlocked.Increment(ref count); throw new Java.Lang.RuntimeException("WakeLock under-locked " + Tag); }
                Interlocked.Decrement(ref held);
            }
        }
    }
}
