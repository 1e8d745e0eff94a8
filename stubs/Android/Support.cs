// Stand-in for the Android support library's fragments (Xamarin.Android.Support.v4: Android.Support.V4.App):
// FragmentActivity, Fragment, FragmentManager. A committed transaction runs on the UI thread after the current work.
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity
    {
        FragmentManager manager;
        public FragmentActivity() { }
        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this);

        protected override void OnResume() { base.OnResume(); manager?.ForEach(f => f.OnResume()); }
        protected override void OnPause() { manager?.ForEach(f => f.OnPause()); base.OnPause(); }
        protected override void OnDestroy() { manager?.ForEach(f => f.OnDestroy()); base.OnDestroy(); }
    }

    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public FragmentActivity Activity { get; internal set; }
        public View View { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnDestroy() { }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly List<Fragment> added = new List<Fragment>();
        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        internal void ForEach(Action<Fragment> action) { foreach (var f in added.ToArray()) action(f); }

        internal void Attach(int containerViewId, Fragment fragment)
        {
            var container = activity.FindViewById<ViewGroup>(containerViewId)
                ?? throw new Java.Lang.RuntimeException("IllegalArgumentException: No view found for id 0x" + containerViewId.ToString("x") + " for fragment " + fragment.GetType().Name);
            fragment.Activity = activity;
            added.Add(fragment);
            fragment.OnCreate(null);
            var view = fragment.OnCreateView(activity.LayoutInflater, container, null);
            fragment.View = view;
            if (view != null) container.AddView(view);
            fragment.OnActivityCreated(null);
            if (activity.IsResumed) fragment.OnResume();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> ops = new List<Action>();
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            ops.Add(() => manager.Attach(containerViewId, fragment));
            return this;
        }

        public int Commit()
        {
            var todo = ops.ToArray();
            Host.Post(() => { foreach (var op in todo) op(); });
            // Always 0 here; Android returns the back stack entry's identifier when AddToBackStack
            // was called, and a negative number otherwise.
            return 0;
        }

        /// <summary>
        /// Nothing here tracks saved state, so this is plain Commit; on Android, Commit throws
        /// IllegalStateException once the activity's state has been saved, and only this variant
        /// goes ahead.
        /// </summary>
        public int CommitAllowingStateLoss() => Commit();
    }
}
