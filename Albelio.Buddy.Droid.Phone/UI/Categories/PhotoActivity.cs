/*
 * Shows a photo passed in as bytes and offers two ways to replace it: picking an image from the
 * device, or opening UpdatePhotoActivity for Facebook photos. OnCreate reads the user guid, photo
 * slot and ad flag from the intent extras, builds the optional banner and the navigation bar, then
 * sizes the two buttons from the bar height. The device path starts a chooser whose request code
 * is the photo slot, so OnActivityResult gets the slot back, confirms, uploads the new photo and
 * opens the user's own profile. The banner and the last loaded bitmap are held in fields so the
 * lifecycle methods can pause, resume and release them.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Albelio.Buddy.Portables.Models.Buddy;
using Android.Graphics;
using Albelio.Buddy.Portables.Business.Droid;
using Android.Gms.Ads;
using Albelio.Buddy.Droid.Phone.UI.Prospect;
using Android.Views;
using AuditApp.Android.Core;

namespace Albelio.Buddy.Droid.Phone.UI.Categories
{
    [Activity(Label = "PhotoActivity", Theme = "@android:style/Theme.NoTitleBar")]
    public class PhotoActivity : Activity
    {
		Guid myWebGuid;
		bool adFree;
		AdView bannerad;
		int photoNumber;
		ImageView imageView;
		/// <summary>
		/// Filled through the ref argument of SetImageViewWithUri, reused for the profile icon, and
		/// released in OnDestroy.
		/// </summary>
		Bitmap recycleBitmap;
		/// <summary>
		/// Set by LoadNavigationBar and used as both the square button size and the icon size,
		/// including for dialog icons after OnCreate.
		/// </summary>
		int navigationBarHeight;

		protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

			Window.AddFlags(WindowManagerFlags.Fullscreen);

			SetContentView (Resource.Layout.PhotoLayout);
			// The extras myWebGuid, photoNumber and bitmapData must be present; a missing or
			// malformed guid string makes the Guid constructor throw here.
			myWebGuid = new Guid (Intent.Extras.GetString ("myWebGuid"));
			photoNumber = Intent.Extras.GetInt ("photoNumber");
            adFree = Intent.Extras.GetBoolean("adFree", false);
			// With adFree set, bannerad stays null, which OnPause, OnResume and OnDestroy check
			// for.
			if (!adFree) {
				bannerad = AdMobWrapper.ConstructStandardBanner (ApplicationContext, AdSize.SmartBanner, "ca-app-pub-0000000000000000/0000000000");
				AdMobWrapper.CustomBuild (bannerad);
				var adContainer = FindViewById<LinearLayout> (Resource.Id.bannerAdView);
				adContainer.AddView (bannerad);
			}

			imageView = FindViewById<ImageView>(Resource.Id.ImagePhotoViewScreen);

			var data = Intent.Extras.GetByteArray("bitmapData");
			using (var image = BitmapFactory.DecodeByteArray(data, 0, data.Length))
			{
				imageView.SetImageBitmap(image);
			}

			var headerText = FindViewById<TextView >(Resource.Id.HeaderText);
			headerText.Text = "Update Photo";

			navigationBarHeight = 0;
			NavigationBarCommon.LoadNavigationBar (this, myWebGuid, adFree, out navigationBarHeight);

			var defaultColorBack = Android.Graphics.Color.Black;

			var displaymetrics = Resources.DisplayMetrics;

			int buttonCount = 2;
			// Worked case: a width of 1080 and a bar height of 120 leave 1080 - 240 = 840 spare
			// pixels, split into 840 / 4 = 210 on each side of each button, so 2 × (210 + 120 +
			// 210) fills the 1080.
			var leftMargin = (displaymetrics.WidthPixels - (buttonCount * navigationBarHeight)) ;

			// When the buttons already fill or exceed the width, the non-positive remainder is
			// used unchanged.
			if (leftMargin > 0) {
				leftMargin = leftMargin / (buttonCount * 2);
			}

			var padding = FindViewById<LinearLayout>(Resource.Id.padding);
			padding.SetMinimumHeight (navigationBarHeight + 10);
			// One LayoutParams instance is shared by both buttons, so changing it affects both.
			var lp = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			lp.LeftMargin = leftMargin;
			lp.RightMargin = leftMargin;
			lp.Width = navigationBarHeight;
			lp.Height = navigationBarHeight;
			lp.TopMargin = 5;
			lp.BottomMargin = 5;

			var gallery = FindViewById<ImageButton> (Resource.Id.GalleryButton);
			gallery.SetImageDrawable(AndroidCommon.ResizeAndTint (Resource.Drawable.gallery, ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
			gallery.SetBackgroundColor (defaultColorBack);
			gallery.LayoutParameters = lp;
			gallery.Click += delegate {
				var tutorial = TutorialHelper.CurrentTutorial;
				// While help features are on, the first tap only explains the button; the flag is
				// set and saved only when OK is pressed, so dismissing the dialog another way
				// shows it again on the next tap.
				if(tutorial.DoHelpFeatures && !tutorial.DevicePhotosUI)
				{
					var builder = new AlertDialog.Builder(this).Create();
					builder.SetIcon(AndroidCommon.ResizeAndTint (Resource.Drawable.gallery, this, Color.White, navigationBarHeight, navigationBarHeight, false));
					builder.SetTitle("Device Photos");
					builder.SetMessage("Device photos is where you can change out a photo from your device.");
					builder.SetButton("OK",(sender,args)=>{
						tutorial.DevicePhotosUI = true;
						TutorialHelper.SaveTutorial();
					});
					builder.Show();
					return;
				}
				Intent = new Intent ();
				Intent.SetType ("image/*");
				Intent.SetAction (Intent.ActionGetContent);
				// photoNumber is the request code, which OnActivityResult receives back as the
				// photo slot.
				StartActivityForResult(Intent.CreateChooser (Intent, "Select Picture"), photoNumber);
			};

			var facebook = FindViewById<ImageButton> (Resource.Id.FacebookButton);
			facebook.SetImageDrawable(AndroidCommon.ResizeAndTint (Resource.Drawable.facebook, ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
			facebook.SetBackgroundColor (defaultColorBack);
			facebook.LayoutParameters = lp;
			facebook.Click += delegate {
				var tutorial = TutorialHelper.CurrentTutorial;
				if(tutorial.DoHelpFeatures && !tutorial.FacebookPhotosUI)
				{
					var builder = new AlertDialog.Builder(this).Create();
					builder.SetIcon(AndroidCommon.ResizeAndTint (Resource.Drawable.facebook, this, Color.White, navigationBarHeight, navigationBarHeight, false));
					builder.SetTitle("Facebook Photos");
					builder.SetMessage("Facebook photos is where you can change out a photo from your Facebook.");
					builder.SetButton("OK",(sender,args)=>{
						tutorial.FacebookPhotosUI = true;
						TutorialHelper.SaveTutorial();
					});
					builder.Show();
					return;
				}
				// The same three extras this activity read are passed on, so UpdatePhotoActivity
				// gets the same user, slot and ad setting.
				var intent = new Intent (ApplicationContext, typeof(UpdatePhotoActivity));
				intent.PutExtra ("myWebGuid", myWebGuid.ToString ());
				intent.PutExtra ("photoNumber", photoNumber);
				intent.PutExtra ("adFree", adFree);
				StartActivity (intent);
			};
        }

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			// A cancelled pick or an empty result leaves the current photo untouched.
			if (resultCode == Result.Ok && data != null) {
				var builder = new AlertDialog.Builder(this).Create();
				builder.SetTitle ("Update Photo");
				builder.SetIcon(AndroidCommon.ResizeAndTint (Resource.Drawable.updatephoto, this, Color.White, navigationBarHeight, navigationBarHeight, false));
				builder.SetMessage ("This will update your current photo with the selected photo.");
				builder.SetButton("OK", async (sender, args) =>
				{
					var uri = data.Data;

					// Returns the bytes to upload and, through the ref argument, leaves the bitmap
					// in recycleBitmap, which the icon step below reads.
					byte[] photoData = AndroidCommon.SetImageViewWithUri(imageView, uri, ContentResolver, 80, 1.0f, ref recycleBitmap);

					// A fresh User carrying only the guid and the changed slot is sent, keyed by
					// requestCode.
					var user = new User();
					user.WebGuid = myWebGuid;
					user.Photos.Add(requestCode, requestCode + Constants.PhotoDefaultSaveType);
					user.PhotoDataDictionary.Add(requestCode, photoData);
					// Slot 0 also gets icon bytes; the icon path is set only when those bytes were
					// produced.
					if (requestCode == 0)
					{
						user.PhotoIconData = AndroidCommon.BitmapToByteArray(recycleBitmap, 80, 6f);
						if (user.PhotoIconData != null)
						{
							user.PhotoIconUrl = Constants.ProfileIconPath;
						}
					}
					// Awaited so the profile screen opens only after the upload finishes; an
					// exception here skips the navigation.
					await WebAPIContacter.PutUpdatedPhoto(user);
					var newIntent = new Intent(ApplicationContext, typeof(ProspectActivity));
					newIntent.PutExtra("myWebGuid", myWebGuid.ToString());
					// Passing the user's own guid as profileWebGuid with ProfileTypes.Mine opens
					// the user's own profile.
					newIntent.PutExtra("profileWebGuid", myWebGuid.ToString());
					newIntent.PutExtra("profileType", (int)ProspectActivity.ProfileTypes.Mine);
					StartActivity(newIntent);
				});
				builder.SetButton2("Cancel", (sender, args) =>
				{
				});
				builder.Show();
			}
		}

		protected override void OnDestroy ()
		{
			if (bannerad != null) {
				bannerad.Destroy ();
			}
			if (recycleBitmap != null) {
				// The view is cleared first so it no longer refers to the bitmap being released.
				imageView.SetImageBitmap (null);
				recycleBitmap.SafelyDispose (bypassThreading: true);
			}
			base.OnDestroy ();
		}

		protected override void OnPause ()
		{
			// The banner is paused only when one was built.
			if (bannerad != null) {
				bannerad.Pause ();
			}
			base.OnPause ();
		}

		protected override void OnResume ()
		{
			if (bannerad != null) {
				bannerad.Resume ();
			}
			base.OnResume ();
		}
    }
}
