/*
 * Receives push-messaging broadcasts (message, retry, registration) for the app's package
 * category, plus the boot-completed broadcast, and hands each one to DroidIntentService.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Graphics;
using Android.Views;
using Android.Widget;


namespace Albelio.Buddy.Droid.Phone.UI
{
	/// <summary>
	/// Only senders holding this permission can deliver to the receiver.
	/// </summary>
	[BroadcastReceiver (Permission = "com.google.android.c2dm.permission.SEND")]
	[IntentFilter (new string[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new string[] { "com.Albelio.Buddy.Droid.Phone" })]
	[IntentFilter (new string[] { "com.google.android.gcm.intent.RETRY" }, Categories = new string[] { "com.Albelio.Buddy.Droid.Phone" })]
	[IntentFilter (new string[] { "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new string[] { "com.Albelio.Buddy.Droid.Phone" })]
	[IntentFilter (new string[] {Android.Content.Intent.ActionBootCompleted})]
	public class GCMBroadcastReceiver : BroadcastReceiver
	{
		const string TAG = "PushHandlerBroadcastReceiver";
		public override void OnReceive (Context context, Intent intent)
		{
			DroidIntentService.RunIntentInService (context, intent);
			// Reports success to the broadcast once the intent has been handed to the service.
			SetResult (Result.Ok, null, null);
		}
	}
}
