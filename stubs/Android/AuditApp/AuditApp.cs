// Stand-in for the AuditApp component (the Play Store review prompt, AuditApp.Android and
// AuditApp.Android.Core). The app only gives it its settings; they are kept here as given.
using System;

namespace AuditApp.Android.Core
{
    public static class JavaObjectExtensions
    {
        /// <summary>Releases the object (a bitmap is recycled); bypassThreading is kept for the callers.</summary>
        public static void SafelyDispose(this Java.Lang.Object obj, bool bypassThreading = false)
        {
            obj.Dispose();
        }
    }
}

namespace AuditApp.Android
{
    /// <summary>The Play Store review prompt; one instance per process.</summary>
    public sealed class AndroidPlaystoreAudit
    {
        public static AndroidPlaystoreAudit Instance { get; } = new AndroidPlaystoreAudit();

        public string PromptTitle { get; set; }
        public string ReviewAppStoreButtonText { get; set; }
        public string RemindLaterButtonText { get; set; }
        public int UsesUntilPrompt { get; set; }
        public TimeSpan TimeUntilPrompt { get; set; }
        public TimeSpan RemindLaterTimeToWait { get; set; }

        private AndroidPlaystoreAudit() { }
    }

    /// <summary>The library's resource table; the app's Resource.UpdateIdValues assigns these.</summary>
    public partial class Resource
    {
        public partial class Id
        {
            public static int intercept_suggestion_comment;
            public static int intercept_suggestion_done;
            public static int intercept_suggestion_header;
            public static int intercept_suggestion_id;
        }

        public partial class Layout
        {
            public static int intercept_suggestion_layout;
        }

        public partial class String
        {
            public static int library_name;
        }

        public partial class Style
        {
            public static int intercept_suggestion_background;
            public static int intercept_suggestion_commentstyle;
            public static int intercept_suggestion_donebuttonstyle;
            public static int intercept_suggestion_headerstyle;
            public static int intercept_suggestion_idstyle;
        }
    }
}
