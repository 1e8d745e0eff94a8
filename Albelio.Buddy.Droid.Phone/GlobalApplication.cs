/*
 * Configures the shared AndroidPlaystoreAudit review-prompt singleton once, when the Android
 * application process starts, by setting its prompt text, button labels and timing values before
 * any activity runs.
 */
using System;
using Android.App;
using AuditApp.Android;

namespace Albelio.Buddy.Droid.Phone
{
    [Application(Debuggable = false)]
    public class GlobalApplication : Application
    {
        /// <summary>
        /// Xamarin.Android calls this handle constructor to create the managed wrapper for the
        /// Java-side application object.
        /// </summary>
        public GlobalApplication(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            : base(handle, transfer)
        {
           
        }

        public override void OnCreate()
        {
            base.OnCreate();
            AndroidPlaystoreAudit.Instance.PromptTitle = "Please Review Friendit";

            AndroidPlaystoreAudit.Instance.ReviewAppStoreButtonText = "If you like Friendit, please take the time to give us a review. Because Friendit is brand new, every great review counts.";
            AndroidPlaystoreAudit.Instance.UsesUntilPrompt = 1;
            AndroidPlaystoreAudit.Instance.TimeUntilPrompt = new TimeSpan(0, 15, 0);
            AndroidPlaystoreAudit.Instance.ReviewAppStoreButtonText = "Rate Friendit Now";
            AndroidPlaystoreAudit.Instance.RemindLaterButtonText = "Remind me in 1 day";
            // The four-argument TimeSpan reads days, hours, minutes and seconds, so this wait is
            // one day, which matches the button label.
            AndroidPlaystoreAudit.Instance.RemindLaterTimeToWait = new TimeSpan(1, 0, 0, 0);
        }
    }
}
