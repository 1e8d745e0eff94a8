/*
 * Runs cloud-messaging registration and message intents on the IntentService worker thread while a
 * partial wake lock keeps the CPU awake. RunIntentInService lazily creates one shared wake lock,
 * acquires it, retargets the intent at this service and starts it. OnHandleIntent passes the
 * intent to the static handler matching its action and releases the lock in a finally block, so
 * each acquire is matched by a release even when a handler throws.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Droid.Phone.UI
{
    [Service]
    public class DroidIntentService : IntentService
    {
        /// <summary>
        /// Guards the lazy creation of the shared wake lock, and its release in OnHandleIntent.
        /// </summary>
        static object LOCK = new object();
        static Android.OS.PowerManager.WakeLock sWakeLock;

        /// <summary>
        /// Static hooks assigned elsewhere, each receiving the intent as sender; when one is null,
        /// its intents are ignored apart from releasing the lock.
        /// </summary>
        public static EventHandler HandleRegistration;
        public static EventHandler HandleMessage;

        public static void RunIntentInService(Context context, Intent intent)
        {
            lock (LOCK)
            {
                if (sWakeLock == null)
                {
                    Android.OS.PowerManager pm = Android.OS.PowerManager.FromContext(context);
                    sWakeLock = pm.NewWakeLock(Android.OS.WakeLockFlags.Partial, "My WakeLock Tag");
                }
            }

            sWakeLock.Acquire();
            intent.SetClass(context, typeof(DroidIntentService));
            context.StartService(intent);
        }

        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                var action = intent.Action;

                if (action.Equals("com.google.android.c2dm.intent.REGISTRATION"))
                {
                    if (HandleRegistration != null)
                        HandleRegistration(intent, EventArgs.Empty);
                }
                else if (action.Equals("com.google.android.c2dm.intent.RECEIVE"))
                {
                    if (HandleMessage != null)
                        HandleMessage(intent, EventArgs.Empty);
                }
            }
            finally
            {
                // Release the power lock, so phone can get back to sleep.
                // The lock is reference counted by default, so multiple
                // messages are ok.
                lock (LOCK)
                {
                    if (sWakeLock != null)
                        sWakeLock.Release();
                }
            }
        }
    }
}
