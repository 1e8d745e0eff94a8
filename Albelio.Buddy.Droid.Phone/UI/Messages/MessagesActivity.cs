/*
 * Shows one conversation between the user and a prospect, named by the two guids in the intent
 * extras, and keeps it in step with the server. OnCreate builds the screen and loads the
 * conversation once. It also starts a timer that fetches the whole list again every two seconds. A
 * fetched list replaces messages but reaches the adapter only when its count differs from
 * currentMessageCount. Sending appends locally and posts on a separate thread, deleting empties
 * the list and count, and OnPause and OnResume stop and restart polling, so the list, count and
 * adapter are shared between the UI thread and background callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Albelio.Buddy.Portables.Business.Droid;

namespace Albelio.Buddy.Droid.Phone.UI.Messages
{
	using System.Threading;

	using Android.App;
	using Android.Content;
	using Android.Gms.Ads;
	using Android.Graphics;
	using Android.OS;
	using Android.Util;
	using Android.Views.InputMethods;
	using Android.Views;
	using Android.Widget;

	using Timer = System.Threading.Timer;
	using Message = Albelio.Buddy.Portables.Models.Buddy.Message;

	using Portables.Models.Buddy;

	[Activity(Label = "MessagesActivity", Theme = "@android:style/Theme.NoTitleBar")]
	 public class MessagesActivity : Activity
	{
		/// <summary>
		/// Polling timer: created in OnCreate, stopped in OnPause, restarted in OnResume and
		/// disposed in OnDestroy.
		/// </summary>
		private Timer timer;

		private Guid myWebGuid;

		private Guid prospectWebGuid;

		/// <summary>
		/// Count last pushed to the adapter; a poll updates the view only when the fetched count
		/// differs from it.
		/// </summary>
		private int currentMessageCount;

		private ListView conversationListView;

		/// <summary>
		/// Conversation shown by the adapter; replaced as a whole by each successful fetch and by
		/// delete.
		/// </summary>
		private List<Message> messages = new List<Message>();

		private MessagesAdapter adapter;

		/// <summary>
		/// Thirty percent of the screen width in pixels, handed to the adapter.
		/// </summary>
		private int percentWidth;

		private EditText editText;

		private int index;

		private int top;

		/// <summary>
		/// Created only when adFree is false, which is why the lifecycle methods check it for null.
		/// </summary>
		private AdView bannerad;

		private bool adFree;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			this.Window.AddFlags(WindowManagerFlags.Fullscreen);
			this.SetContentView(Resource.Layout.MessagesLayout);

			// Both guid extras must be present and parseable, as Guid.Parse throws otherwise.
			this.myWebGuid = Guid.Parse(this.Intent.Extras.GetString("myWebGuid"));
			this.prospectWebGuid = Guid.Parse(this.Intent.Extras.GetString("prospectWebGuid"));
			this.adFree = this.Intent.Extras.GetBoolean("adFree", false);
			
			// load in our link banner
			if (!this.adFree)
			{
				this.bannerad = AdMobWrapper.ConstructStandardBanner(this, AdSize.SmartBanner, "YOUR_ADMOB_AD_UNIT_ID");
				AdMobWrapper.CustomBuild(this.bannerad);

				var bannerSpot = this.FindViewById<LinearLayout>(Resource.Id.bannerSpot);
				bannerSpot.AddView(this.bannerad);
			}

			var header = FindViewById<TextView>(Resource.Id.headerText);
			header.Text = "Messages";

			var navigationBarHeight = 0;

			// Sets up the shared matches, profile, search and settings buttons and returns the
			// icon size computed for a four-button bar; that size is reused below for the delete
			// button.
			NavigationBarCommon.LoadNavigationBar(this, this.myWebGuid, this.adFree, out navigationBarHeight);

			var defaultColorBack = Color.Black;

			var metrics = this.Resources.DisplayMetrics;
			var buttonCount = 1;
			// buttonCount is 1, so this is screen width minus one icon width, halved into the left and
			// right margins. Example: 1080 px wide with a 200 px icon gives 440 px on each side.
			var spacing = metrics.WidthPixels - (buttonCount * navigationBarHeight);
			if (spacing > 0)
			{
				spacing = spacing / (buttonCount * 2);
			}

			var navigationBar = FindViewById<LinearLayout>(Resource.Id.linearLayoutNavigationBar);
			navigationBar.SetMinimumHeight(navigationBarHeight + 10);
			// Square icon of navigationBarHeight pixels with the computed spacing on each side.
			var navigationBarLayout = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);

			navigationBarLayout.LeftMargin = spacing;
			navigationBarLayout.RightMargin = spacing;
			navigationBarLayout.Width = navigationBarHeight;
			navigationBarLayout.Height = navigationBarHeight;
			navigationBarLayout.TopMargin = 5;
			navigationBarLayout.BottomMargin = 5;

			var messagesButton = FindViewById<ImageButton>(Resource.Id.messagesButton);
			// Hidden on this screen; only the delete button gets the layout built above.
			messagesButton.Visibility = ViewStates.Gone;

			var deleteButton = FindViewById<ImageButton>(Resource.Id.deleteButton);
			deleteButton.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.gif1053, this.ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
			deleteButton.SetBackgroundColor(defaultColorBack);
			deleteButton.LayoutParameters = navigationBarLayout;
			deleteButton.Click += delegate
				{
					var deleteConvo = new AlertDialog.Builder(this).Create();
					deleteConvo.SetTitle("Delete Conversation");
					deleteConvo.SetMessage("This will clear your current conversation.");
					deleteConvo.SetButton("Cancel", (s, ev) => { });
					deleteConvo.SetButton2(
					"OK", 
					delegate
						{
							// The delete request is started without awaiting it, and the local
							// list and count are cleared at once; with the count at 0, any later
							// poll that returns messages differs and refills the view.
							WebAPIContacter.DeleteMessage(this.myWebGuid, this.prospectWebGuid);

							this.currentMessageCount = 0;
							this.adapter.Messages = this.messages = new List<Message>();
						});

					deleteConvo.Show();
				};

			this.conversationListView = this.FindViewById<ListView>(Resource.Id.conversationListView);
			this.conversationListView.CacheColorHint = new Color(0, 0, 0, 0);
			
			this.WindowManager.DefaultDisplay.GetMetrics(metrics);
			// GetMetrics refreshes the same metrics object read earlier; 30% of a 1080 px width
			// gives 324.
			this.percentWidth = (int)(metrics.WidthPixels * .3f);

			this.editText = this.FindViewById<EditText>(Resource.Id.messageEditText);
			var sendButton = this.FindViewById<Button>(Resource.Id.sendButton);
			sendButton.Click += (sender, args) =>
				{
					// Send the post async
					var message = new Message { From = this.myWebGuid, To = this.prospectWebGuid, Text = this.editText.Text };

					// update the current list view and count so that time doesn't fire
					this.messages.Add(message);

					this.adapter.Messages = this.messages;

					this.currentMessageCount = this.messages.Count();

					// The message is the thread's start argument; the input box is cleared right
					// away, without waiting for the post.
					var newThread = new Thread(this.PostMessageThread);
					newThread.Start(message);

					this.editText.Text = string.Empty;
					this.HideKeyboard(this.editText);
				};

			this.Window.SetSoftInputMode(SoftInput.StateHidden);

			// setup a 2 second timer that gets fired off and will make a call to get new messages	
			TimerCallback callback = this.LoadNewMessagesViaTimer;
			// First tick after 2000 ms, then every 2000 ms, on a thread-pool thread; the adapter
			// created just below exists before the first tick.
			this.timer = new Timer(callback, null, 2000, 2000);
			
			this.adapter = new MessagesAdapter(this.ApplicationContext, this.myWebGuid, this.percentWidth);
			this.conversationListView.Adapter = this.adapter;

			// Get messages for current conversation
			WebAPIContacter.GetMessages(this.myWebGuid, this.prospectWebGuid).ContinueWith(
			result =>
				{
					// The continuation can run off the UI thread, so view changes go through
					// RunOnUiThread; a null result leaves the list empty and shows a toast.
					if (result.Result == null)
					{
						this.RunOnUiThread(() => Toast.MakeText(this.ApplicationContext, "Messages could not be loaded.", ToastLength.Long).Show());
						return;
					}

					this.messages = result.Result;
					this.currentMessageCount = this.messages.Count();

					this.RunOnUiThread(() =>
						{
							this.adapter.Messages = this.messages;
							// Only this first load scrolls to the end; poll updates leave the
							// scroll position alone.
							this.ScrollToLastRow();
						});
				});
		}

		/// <summary>
		/// Called by the timer and by OnResume. Example: with a count of 5, a fetch of 6 messages
		/// sets the count to 6 and updates the view; a fetch of 5 changes nothing visible.
		/// </summary>
		private void UpdateMessageAdapter()
		{
			// Get messages for current conversation
			WebAPIContacter.GetMessages(this.myWebGuid, this.prospectWebGuid).ContinueWith(
				result =>
					{
						// Each poll replaces the local list with the server's list, including
						// messages sent from here; a failed poll keeps the local list.
						this.messages = result.Result ?? this.messages;

						// if we have more messages set them
						if (this.currentMessageCount != this.messages.Count())
						{
							this.currentMessageCount = this.messages.Count();

							this.RunOnUiThread(() => this.adapter.Messages = this.messages);
						}
					});
		}

		private void HideKeyboard(EditText editText)
		{
			var inputMethodManager = (InputMethodManager)this.GetSystemService(InputMethodService);
			inputMethodManager.HideSoftInputFromWindow(editText.WindowToken, 0);
		}

		/// <summary>
		/// Selects the last row, so the adapter must already hold the new list.
		/// </summary>
		private void ScrollToLastRow()
		{
			this.conversationListView.SetSelection(this.conversationListView.Adapter.Count - 1);
		}

		/// <summary>
		/// As an async void method on a new thread, the thread finishes at the first await; a
		/// failed post only shows a toast, and the message stays in the local list until a poll
		/// replaces it.
		/// </summary>
		private async void PostMessageThread(object messageObj)
		{
			// as yields null for anything that is not a Message.
			var message = messageObj as Message;

			try
			{
				await WebAPIContacter.PostMessage(message);
			}
			catch (Exception)
			{
				this.RunOnUiThread(() => Toast.MakeText(this.ApplicationContext, "Message not sent.", ToastLength.Long).Show());
			}
		}

		/// <summary>
		/// Timer callback; stateObj is the null passed when the timer was created.
		/// </summary>
		private void LoadNewMessagesViaTimer(object stateObj)
		{
			this.UpdateMessageAdapter();
		}

		protected override void OnDestroy()
		{
			if (this.bannerad != null)
			{
				this.bannerad.Dispose();
			}

			// Disposing the timer ends polling once the activity is gone.
			this.timer.Dispose();
			base.OnDestroy();
		}

		protected override void OnResume()
		{
			if (this.bannerad != null)
			{
				this.bannerad.Resume();
			}

			base.OnResume();
			// Refreshes on return, because polling is not running while the activity is paused,
			// and starts polling again.
			this.UpdateMessageAdapter();
			// Restores the two-second interval that OnPause switched off.
			this.timer.Change(2000, 2000);
		}

		protected override void OnPause()
		{
			if (this.bannerad != null)
			{
				this.bannerad.Pause();
			}

			base.OnPause();
			// Stops polling while paused; OnResume starts it again.
			this.timer.Change(Timeout.Infinite, Timeout.Infinite);
		}
	}
}
