/*
 * Loads an existing user's profile from the web API into the create-account layout, with the email
 * fields hidden, and sends the edited profile back. OnCreate wires the inputs, the state spinner,
 * the date picker and five photo buttons. It then awaits GetAUser for the guid in the "myWebGuid"
 * extra and fills the form from it. The submit handler copies the fields into the shared user
 * object, validates them against the captcha, and calls PutFriendit. Picked photos come back
 * through OnActivityResult into zero-based slots, and the bitmaps held per slot are released in
 * OnDestroy.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;
using Android.Provider;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Util;
using Android.Database;
using Albelio.Buddy.Portables.Business.Droid;

namespace Albelio.Buddy.Droid.Phone.UI
{


	[Activity (Label = "@string/ApplicationName", Theme="@android:style/Theme.Holo", LaunchMode=Android.Content.PM.LaunchMode.SingleTop)]			
	public class FrienditEditActivity : Activity
	{
		/// <summary>
		/// Request id that the pick-date button passes to ShowDialog; OnCreateDialog matches it to
		/// build the date picker.
		/// </summary>
		const int DATE_DIALOG_ID = 0;
		TextView dateDisplay; 
		/// <summary>
		/// Profile being edited. It starts as an empty User, so submit and photo picks have an
		/// object before the fetch completes, and is then replaced by the fetched user.
		/// </summary>
		Albelio.Buddy.Portables.Models.Buddy.User user;
		/// <summary>
		/// Decoded bitmap per photo slot, indexed like photoImageViews, kept so RecycleImages can
		/// free them.
		/// </summary>
		Bitmap[] recycleBitmapsHolder;
		ImageView[] photoImageViews;
		Button photo1Button;
		Button photo2Button;
		Button photo3Button;
		Button photo4Button;
		Button photo5Button;
		/// <summary>
		/// State name taken from the spinner or from the fetched user; copied to user.State on
		/// submit.
		/// </summary>
		string state;

		/// <summary>
		/// Declared async so it can await the user fetch and photo downloads after every handler is
		/// attached; the form is already interactive while data loads.
		/// </summary>
		protected async override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			Window.AddFlags (WindowManagerFlags.Fullscreen);
			SetContentView (Resource.Layout.FrienditCreate);
			this.Title = "Edit Profile";

			TextView captcha = FindViewById<TextView> (Resource.Id.Captcha);
			// The whole label text, "Captcha: " prefix included, is what the submit handler later
			// passes to IsValidUser.
			captcha.Text = "Captcha: " + Albelio.Buddy.Portables.Business.Common.GetCapcha ();

			// This basically holds the current display dimensions
			DisplayMetrics dm = Resources.DisplayMetrics;
			//Get our layout elements
			ScrollView scrollView = FindViewById<ScrollView> (Resource.Id.CreateLoginLayout);
			//Stop clicking on the empty space from focing the keyboard
			scrollView.Clickable = false;

			RelativeLayout clickeableArea = FindViewById<RelativeLayout> (Resource.Id.CreateLoginInsertLayout);
			//Allows EditText to lose focus
			clickeableArea.Clickable = true;
			clickeableArea.Focusable = true;
			clickeableArea.FocusableInTouchMode = true;

			EditText editTextUserName = FindViewById<EditText> (Resource.Id.editTextConfirmEmail);
			// Email entry is hidden here; on submit the email comes from the fetched user instead.
			editTextUserName.Visibility = ViewStates.Gone;
			TextView labelUserName = FindViewById<TextView> (Resource.Id.editTextConfirmEmail);
			labelUserName.Visibility = ViewStates.Gone;

			EditText editTextEmail = FindViewById<EditText> (Resource.Id.editTextEmail);
			editTextEmail.Visibility = ViewStates.Gone;
			TextView textViewEmail = FindViewById<TextView> (Resource.Id.editTextEmail);
			textViewEmail.Visibility = ViewStates.Gone;

			EditText editTextPassword = FindViewById<EditText> (Resource.Id.editTextPassword);
			// FocusChange fires on both gaining and losing focus, so the keyboard is hidden either
			// way.
			editTextPassword.FocusChange += delegate(object senderPassword, View.FocusChangeEventArgs argsPassword) {
				HideKeyboard (editTextPassword);
				};
			EditText editTextPasswordConfirm = FindViewById<EditText> (Resource.Id.editTextPasswordConfirm);
			editTextPasswordConfirm.FocusChange += delegate(object senderPasswordConfirm, View.FocusChangeEventArgs argsPasswordConfirm) {
				HideKeyboard (editTextPasswordConfirm);
				};
			EditText editTextFirst = FindViewById<EditText> (Resource.Id.editTextFirst);
			editTextFirst.FocusChange += delegate(object senderFirst, View.FocusChangeEventArgs argsFirst) {
				HideKeyboard (editTextFirst);
				};
			EditText editTextLast = FindViewById<EditText> (Resource.Id.editTextLast);
			editTextLast.FocusChange += delegate(object senderLast, View.FocusChangeEventArgs argsLast) {
				HideKeyboard (editTextLast);
				};
			EditText editTextCity = FindViewById<EditText> (Resource.Id.editTextCity);
			editTextCity.FocusChange+= delegate(object senderLast, View.FocusChangeEventArgs argsLast) {
				HideKeyboard (editTextCity);
				};
			EditText editTextZip = FindViewById<EditText> (Resource.Id.editTextZip);
			editTextZip.FocusChange+= delegate(object senderLast, View.FocusChangeEventArgs argsLast) {
				HideKeyboard (editTextZip);
				};

			Spinner spinner = FindViewById<Spinner>(Resource.Id.spinnerState);
			spinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_ItemSelected);
			// Entries come from the states_array resource; the same adapter is searched with
			// GetPosition when the fetched state is shown.
			var adapter = ArrayAdapter.CreateFromResource(
				this.ApplicationContext, Resource.Array.states_array, Android.Resource.Layout.SimpleSpinnerItem);
			adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
			spinner.Adapter = adapter;

			EditText editTextBlurb = FindViewById<EditText> (Resource.Id.editTextBlurb);
			editTextBlurb.FocusChange+= delegate(object sender, View.FocusChangeEventArgs args) {
				HideKeyboard(editTextBlurb);
				};

			RadioButton radioButtonFemale = FindViewById<RadioButton>(Resource.Id.radioButtonGenderFemale);

			EditText editCaptcha = FindViewById<EditText> (Resource.Id.editCaptcha);
			editCaptcha.FocusChange += delegate(object senderCaptcha, View.FocusChangeEventArgs argsCaptcha) {
				HideKeyboard (editTextLast);
				};

			dateDisplay = FindViewById<TextView> (Resource.Id.dateDisplay);
			Button pickDate = FindViewById<Button> (Resource.Id.pickDate);
			pickDate.Click += delegate {
				ShowDialog (DATE_DIALOG_ID);
			};
			user = new Albelio.Buddy.Portables.Models.Buddy.User ();
			photo1Button = FindViewById<Button> (Resource.Id.photo1Button);
			photo2Button = FindViewById<Button> (Resource.Id.photo2Button);
			photo3Button = FindViewById<Button> (Resource.Id.photo3Button);
			photo4Button = FindViewById<Button> (Resource.Id.photo4Button);
			photo5Button = FindViewById<Button> (Resource.Id.photo5Button);

			// Five photo slots; index 0 is the first photo, which also yields the profile icon.
			recycleBitmapsHolder = new Bitmap[5];
			photoImageViews = new ImageView[5];
			photoImageViews [0] = FindViewById<ImageView> (Resource.Id.profilePhoto1);

			// Each photo button opens a chooser for any image type with its one-based slot number
			// as the request code; OnActivityResult subtracts one to get the slot. These handlers
			// overwrite the activity's Intent property, so the launch extras must be read in
			// OnCreate, before any click.
			photo1Button.Click += delegate {
				Intent = new Intent();
				Intent.SetType("image/*");
				Intent.SetAction(Intent.ActionGetContent);
				StartActivityForResult(
				Intent.CreateChooser(Intent, "Select Picture 1"), 1);
			};

			photoImageViews [1] = FindViewById<ImageView> (Resource.Id.profilePhoto2);
			photo2Button.Click += delegate {
				Intent = new Intent();
				Intent.SetType("image/*");
				Intent.SetAction(Intent.ActionGetContent);
				StartActivityForResult(
					Intent.CreateChooser(Intent, "Select Picture 2"), 2);
			};
			photoImageViews [2] = FindViewById<ImageView> (Resource.Id.profilePhoto3);
			photo3Button.Click += delegate {
				Intent = new Intent();
				Intent.SetType("image/*");
				Intent.SetAction(Intent.ActionGetContent);
				StartActivityForResult(
					Intent.CreateChooser(Intent, "Select Picture 3"), 3);
				// Photo 4's button is revealed when photo 3's chooser opens, not when an image
				// comes back; photo 4 does the same for photo 5.
				photo4Button.Visibility = ViewStates.Visible;
			};
			photoImageViews [3] = FindViewById<ImageView> (Resource.Id.profilePhoto4);
			photo4Button.Click += delegate {
				Intent = new Intent();
				Intent.SetType("image/*");
				Intent.SetAction(Intent.ActionGetContent);
				StartActivityForResult(
					Intent.CreateChooser(Intent, "Select Picture 4"), 4);
				photo5Button.Visibility = ViewStates.Visible;
			};
			photoImageViews[4] = FindViewById<ImageView>(Resource.Id.profilePhoto5);
			photo5Button.Click += delegate {
				Intent = new Intent();
				Intent.SetType("image/*");
				Intent.SetAction(Intent.ActionGetContent);
				StartActivityForResult(
					Intent.CreateChooser(Intent, "Select Picture 5"), 5);
			};

			// Must be read now, while Intent is still the launch intent. Guid.Parse throws if the
			// string is malformed. The guid is used for the fetch, GPS loading and the categories
			// screen.
			Guid myWebGuid = Guid.Parse(Intent.Extras.GetString("myWebGuid"));

			Button submitButton = FindViewById<Button>(Resource.Id.submitButton);
			submitButton.Text = "Update Profile";

			// Button height is the display-based margin times the multiplier, so it scales with
			// screen density.
			submitButton.LayoutParameters.Height = Settings.MasterPhoneSettings.GetMargin(dm) * Settings.MasterPhoneSettings.BUTTON_HEIGHT_MULTIPLIER;

			submitButton.Click += async delegate(object sender, EventArgs args) {
				HideKeyboard (editTextPassword);
				HideKeyboard (editTextPasswordConfirm);
				HideKeyboard (editTextFirst);
				HideKeyboard (editTextLast);
				HideKeyboard (editCaptcha);
				user.Password = editTextPassword.Text;
				user.FirstName = editTextFirst.Text;
				user.LastName = editTextLast.Text;
				user.City = editTextCity.Text;
				user.State = this.state;
				// TryParse leaves zip at 0 for empty or non-numeric text, so "12a45" is saved as
				// 0.
				int zip = 0;
				int.TryParse(editTextZip.Text, out zip);
				user.Zip = zip;
				user.About = editTextBlurb.Text;
				// Only two values are ever stored: "female" when that radio button is checked,
				// otherwise "male".
				if (radioButtonFemale.Checked) {
					user.Gender = "female";
				} else {
					user.Gender = "male";
				}
				// date is DateTime.Now unless it was fetched or picked.
				user.Birthday = date;

				string title = string.Empty;
				string message = string.Empty;
				string email = string.Empty;
				// Accounts without a web email fall back to the Facebook email, so validation has
				// an address to check.
				if (user.WebEmail == null) {
					user.WebEmail = user.FacebookEmail;
				}
				email = user.WebEmail;
				// On rejection, IsValidUser fills title and message by ref; these become the
				// alert's title and text.
				if (!Albelio.Buddy.Portables.Business.Common.IsValidUser (user, captcha.Text, editCaptcha.Text, ref email, editTextPasswordConfirm.Text, ref title, ref message)) {
					var alert = new AlertDialog.Builder (this).Create ();
					alert.SetTitle (title);
					alert.SetMessage (message);
					alert.SetButton ("OK", (c, ev) => {
					});
					alert.Show ();
					// A fresh captcha is shown after each failed check, so the old answer no
					// longer matches.
					captcha.Text = "Captcha: " + Albelio.Buddy.Portables.Business.Common.GetCapcha ();
				} else {
					submitButton.Text = "Altering account... please wait.";
					// The button stays disabled while PutFriendit runs and is re-enabled only if
					// the update fails.
					submitButton.Enabled = false;
					if (!await Albelio.Buddy.Portables.Business.Droid.WebAPIContacter.PutFriendit (user)) {
						submitButton.Text = "Update Profile";
						submitButton.Enabled = true;
						Toast.MakeText (this, "Profile not updated, please try again.", ToastLength.Long).Show ();
						return;
					}

					var alert = new AlertDialog.Builder (this).Create ();
					alert.SetTitle ("Profile Updated");
					alert.SetMessage ("The changes to your profile should appear shortly.");
					alert.SetButton ("OK", (c, ev) => {
						// After OK, GPS loading starts for the saved city, state and zip. A second
						// dialog then offers the categories screen, and both of its choices finish
						// this activity.
						AndroidCommon.LoadGPS(this, myWebGuid, user.City, user.State, user.Zip);

						Android.App.AlertDialog alertCategory = new AlertDialog.Builder (this).Create ();
						alertCategory.SetIcon(AndroidCommon.ResizeAndTint(Resource.Drawable.redquestionmark,this,Android.Graphics.Color.White,64,64,false));
						alertCategory.SetTitle ("Categories");
						alertCategory.SetMessage ("Would you like to set up your categories now or later?");
						alertCategory.SetButton ("Now", (s, x) => {
							// The categories screen gets the user's guid, type 0, parent 0, a
							// title and adFree false.
							var intent = new Intent (ApplicationContext, typeof(Categories.CategoriesActivity));
							intent.PutExtra ("myWebGuid", myWebGuid.ToString ());
							intent.PutExtra ("categoryType", 0);
							intent.PutExtra ("parentId", 0);
							intent.PutExtra ("title", "My Categories");
							intent.PutExtra ("adFree", false);

							StartActivity (intent);
							Finish ();
						});
						alertCategory.SetButton2("Later", (as1, by) => {
							Finish();
						});
						alertCategory.Show();
					});
					alert.Show ();
				}
			};
			// Fields stay blank and editable until the fetch returns.
			Toast.MakeText(this, "Fetching Account...", ToastLength.Long).Show ();
			var userFromServer = await Albelio.Buddy.Portables.Business.Droid.WebAPIContacter.GetAUser(myWebGuid,myWebGuid);
			// If the fetch returns null, the form keeps its blank fields and the empty user, and
			// no photos load.
			if (userFromServer == null) {
				return;
			}
			this.user = userFromServer;


			editTextFirst.Text = user.FirstName;
			editTextLast.Text = user.LastName;
			editTextCity.Text = user.City;
			this.state = user.State;
			if (!string.IsNullOrEmpty (this.state)) {
				// Uses the same adapter as the spinner, so the stored state must match an entry of
				// states_array exactly.
				int position = adapter.GetPosition(this.state);
				spinner.SetSelection(position);
			}
			editTextZip.Text = user.Zip.ToString();
			editTextBlurb.Text = user.About;
			// Only "female" is applied, compared case-insensitively; otherwise the radio group
			// keeps its layout default.
			if (user.Gender.ToLower () == "female") {
				radioButtonFemale.Checked = true;
			}
			date = user.Birthday;
			UpdateDisplay ();

			// Photos are keyed by zero-based slot, so only keys 0–4 are downloaded, one after
			// another. Each bitmap is kept for recycling.
			for (int i = 0; i < photoImageViews.Length; i++) {
				if (user.Photos.ContainsKey (i)) {
					var bitmap = await AndroidCommon.GetImageFromUrlAsync (user.Photos [i]);
					recycleBitmapsHolder [i] = bitmap;
					photoImageViews [i].SetImageBitmap (bitmap);
				}
			}
		}

		void spinner_ItemSelected (object sender, AdapterView.ItemSelectedEventArgs e)
		{
			Spinner spinner = (Spinner)sender;

			// Stores the displayed item text, which is also the key used by GetPosition when a
			// fetched state is restored.
			this.state = spinner.GetItemAtPosition(e.Position).ToString();
		}


		private DateTime date = DateTime.Now;
		protected override Dialog OnCreateDialog (int id)
		{
			switch (id) {
			case DATE_DIALOG_ID:
				// DatePickerDialog takes a zero-based month, so a birthday in March (Month 3)
				// opens at month index 2.
				return new DatePickerDialog (this, OnDateSet, date.Year, date.Month - 1, date.Day);
			}
			// Any other dialog id yields no dialog.
			return null;
		}

		/// <summary>
		/// Only a successful pick that returns data is handled; a cancelled chooser leaves the slot
		/// as it was.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data) {
			if (resultCode == Result.Ok && data != null) {
				Android.Net.Uri file = data.Data;
				requestCode = requestCode - 1;
				// Decodes the chosen image into the slot's view, stores the new bitmap in the
				// holder slot by ref, and returns the image bytes for upload.
				var bytes = AndroidCommon.SetImageViewWithUri (photoImageViews [requestCode], file, ContentResolver, 80,
					                1, ref recycleBitmapsHolder [requestCode]);
				// Add-or-replace keeps one photo entry per slot; its value is built from the slot
				// index and PhotoDefaultSaveType.
				if(user.Photos.ContainsKey(requestCode)){
					user.Photos[requestCode] = requestCode + Constants.PhotoDefaultSaveType;
				} else {
					user.Photos.Add(requestCode, requestCode + Constants.PhotoDefaultSaveType);
				}
				// Replacing on re-pick means only the latest image bytes for a slot are sent.
				if(user.PhotoDataDictionary.ContainsKey(requestCode)){
					user.PhotoDataDictionary[requestCode] = bytes;
				} else {
					user.PhotoDataDictionary.Add(requestCode, bytes);
				}
				// The first slot also produces icon data from its bitmap. The icon path is set
				// only when that conversion returned data.
				if (requestCode == 0) {
					user.PhotoIconData = AndroidCommon.BitmapToByteArray (recycleBitmapsHolder [0], 80,6);
					if (user.PhotoIconData != null) {
						user.PhotoIconUrl = Constants.ProfileIconPath;
					}
				}
			}
		}

		/// <summary>
		/// Asks the content resolver for the Data column of the uri and reads the first row.
		/// Returns null when the query yields no cursor.
		/// </summary>
		private string GetPathToImage(Android.Net.Uri uri) {
			string path = null;
			// The projection contains the columns we want to return in our query.
			string[] projection = new [] { MediaStore.Images.Media.InterfaceConsts.Data };
			using (ICursor cursor = ManagedQuery(uri, projection, null, null, null)) {
				if (cursor != null) {
					int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
					cursor.MoveToFirst();
					path = cursor.GetString(columnIndex);
				}
			}
			return path;
		}

		void OnDateSet (object sender, DatePickerDialog.DateSetEventArgs e)
		{
			date = e.Date;
			UpdateDisplay ();
		}


		void UpdateDisplay ()
		{

			// "d" is the short date pattern of the current culture.
			dateDisplay.Text = date.ToString ("d");
		}

		public void HideKeyboard(EditText editText){
			var manager = (InputMethodManager)GetSystemService (Context.InputMethodService);
			// Hiding uses the field's window token, so any field on this screen can be passed.
			manager.HideSoftInputFromWindow(editText.WindowToken, HideSoftInputFlags.None);
		}

		/// <summary>
		/// Detaches each held bitmap from its view before recycling it, so no view keeps drawing a
		/// freed bitmap.
		/// </summary>
		private void RecycleImages(){
			for (int i = 0; i < recycleBitmapsHolder.Length; i++) {
				var currentBitmap = recycleBitmapsHolder[i];
				if (currentBitmap != null) {
					photoImageViews[i].SetImageBitmap (null);
					AndroidCommon.RecycleBitmap (ref currentBitmap, true);
				}
			}
		}


		protected override void OnDestroy ()
		{
			// Bitmaps are freed before the base teardown runs.
			RecycleImages();
			base.OnDestroy ();
		}
	}
}
