/*
 * Builds an account sign-up screen that gathers email, password, names, city, zip, state, gender,
 * birthday, a short blurb and up to five profile photos into one User, checks it against a
 * displayed captcha and submits it. OnCreate wires every view and handler. The state spinner, the
 * date dialog and the photo picker results write into the shared fields state, date and user, and
 * the submit handler reads them only when it is tapped. Photo slots unlock in order, because a
 * successful pick in slot n reveals slot n+1. Decoded bitmaps are kept so they can be recycled
 * when replaced or when the activity is destroyed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Provider;
using Android.Util;
using Albelio.Buddy.Portables.Business;
using Albelio.Buddy.Portables;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Android.Net;
using Albelio.Buddy.Droid.Phone.UI.Settings;

namespace Albelio.Buddy.Droid.Phone.UI
{
    /// <summary>
    /// SingleTop means that launching this activity while it is already on top reuses that instance
    /// instead of stacking a second copy.
    /// </summary>
    [Activity(Label = "@string/ApplicationName", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, Theme = "@android:style/Theme.Holo")]
    public class FrienditCreateActivity : Activity
    {
        /// <summary>
        /// Birthday sent on submit. It starts as the current moment and changes only when the date
        /// dialog reports a pick, so submitting without picking sends today's date.
        /// </summary>
        DateTime date = DateTime.Now;

        /// <summary>
        /// Id passed to ShowDialog and matched in OnCreateDialog. Any other id produces no dialog.
        /// </summary>
        const int DATE_DIALOG_ID = 0;
        TextView dateDisplay;
        /// <summary>
        /// Label showing the current captcha. Its full text, including the "Captcha: " prefix, is
        /// what goes to validation on submit.
        /// </summary>
        private TextView captcha;

        protected override void OnCreate(Bundle bundle)
        {
            // SetContentView must run before any FindViewById call below, or those lookups find no
            // views.
            base.OnCreate(bundle);
            // Create your application here
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            
            SetContentView(Resource.Layout.FrienditCreate);

            captcha = FindViewById<TextView>(Resource.Id.Captcha);
            // The prefix stays in the label text, so the value handed to IsValidUser is the whole
            // label and not only the code.
            captcha.Text = "Captcha: " + Common.GetCapcha();

            // Read once here and used below to size the submit button.
            DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;
            
            ScrollView scrollView = FindViewById<ScrollView>(Resource.Id.CreateLoginLayout);
            // The scroll view is made non-clickable and the inner layout clickable and focusable
            // in touch mode. A tap on empty form space can then pull focus off the current
            // EditText, which fires its FocusChange handler and hides the keyboard.
            scrollView.Clickable = false;
           
            RelativeLayout relativeLayout = FindViewById<RelativeLayout>(Resource.Id.CreateLoginInsertLayout);
            relativeLayout.Clickable = true;
            relativeLayout.Focusable = true;
            relativeLayout.FocusableInTouchMode = true;

            EditText editTextEmail = FindViewById<EditText>(Resource.Id.editTextEmail);
            // FocusChange fires both when a field gains focus and when it loses it, and each
            // handler hides the keyboard in either case.
            editTextEmail.FocusChange += (senderEmail, argsEmail) => { HideKeyboard(editTextEmail); };

            EditText editTextConfirmEmail = FindViewById<EditText>(Resource.Id.editTextConfirmEmail);
            editTextConfirmEmail.FocusChange += (senderConfirmEmail, argsConfirmEmail) => { HideKeyboard(editTextConfirmEmail); };

            EditText editTextPassword = FindViewById<EditText>(Resource.Id.editTextPassword);
            editTextPassword.FocusChange += (senderPassword, argsPassword) => { HideKeyboard(editTextPassword); };

            EditText editTextPasswordConfirm = FindViewById<EditText>(Resource.Id.editTextPasswordConfirm);
            editTextPasswordConfirm.FocusChange += (senderPasswordConfirm, argsPasswordConfirm) => { HideKeyboard(editTextPasswordConfirm); };

            EditText editTextFirst = FindViewById<EditText>(Resource.Id.editTextFirst);
            editTextFirst.FocusChange += (senderFirst, argsFirst) => { HideKeyboard(editTextFirst); };

            EditText editTextLast = FindViewById<EditText>(Resource.Id.editTextLast);
            editTextLast.FocusChange += (senderLast, argsLast) => { HideKeyboard(editTextLast); };

            EditText editTextCity = FindViewById<EditText>(Resource.Id.editTextCity);
            editTextCity.FocusChange += (senderLast, argsLast) => { HideKeyboard(editTextCity); };

            EditText editTextZip = FindViewById<EditText>(Resource.Id.editTextZip);
            editTextZip.FocusChange += (senderLast, argsLast) => { HideKeyboard(editTextZip); };

            Spinner spinner = FindViewById<Spinner>(Resource.Id.spinnerState);
            spinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_ItemSelected);
            // Entries come from the states_array resource. The selection handler copies the chosen
            // entry's text into state, which stays null until the first ItemSelected event.
            var adapter = ArrayAdapter.CreateFromResource(this.ApplicationContext, Resource.Array.states_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner.Adapter = adapter;

            EditText editTextBlurb = FindViewById<EditText>(Resource.Id.editTextBlurb);
            editTextBlurb.FocusChange += (sender, args) => { HideKeyboard(editTextBlurb); };

            EditText editCaptcha = FindViewById<EditText>(Resource.Id.editCaptcha);
            editCaptcha.FocusChange += (senderCaptcha, argsCaptcha) => { HideKeyboard(editTextLast); };

            // The label is written only by UpdateDisplay after a date is picked.
            this.dateDisplay = FindViewById<TextView>(Resource.Id.dateDisplay);
            Button pickDate = FindViewById<Button>(Resource.Id.pickDate);
            // The first tap builds the dialog through OnCreateDialog. Later taps show the
            // activity's managed copy of it.
            pickDate.Click += delegate { ShowDialog(DATE_DIALOG_ID); };

            // One User per activity instance. Photo results write into it as they arrive, and
            // every submit overwrites its text fields on that same object.
            this.user = new User();

            photo1Button = FindViewById<Button>(Resource.Id.photo1Button);
            photo2Button = FindViewById<Button>(Resource.Id.photo2Button);
            photo3Button = FindViewById<Button>(Resource.Id.photo3Button);
            photo4Button = FindViewById<Button>(Resource.Id.photo4Button);
            photo5Button = FindViewById<Button>(Resource.Id.photo5Button);

            // Index i holds the decoded bitmap for photo slot i+1. A null entry means the slot has
            // nothing to recycle yet.
            recycleBitmapsHolder = new Bitmap[5];

            photoImageViews = new ImageView[5];
            photoImageViews[0] = FindViewById<ImageView>(Resource.Id.profilePhoto1);

            // The request code equals the slot number, 1 to 5, and OnActivityResult switches on
            // it. Assigning the activity's Intent property replaces the intent the activity was
            // started with, and the chooser wraps a get-content request for any image type.
            photo1Button.Click += delegate(object sender, System.EventArgs args)
            {
                Intent = new Intent();
                Intent.SetType("image/*");
                Intent.SetAction(Intent.ActionGetContent);
                StartActivityForResult(
                    Intent.CreateChooser(Intent, "Select Picture 1"), 1);
            };
            
            photoImageViews[1] = FindViewById<ImageView>(Resource.Id.profilePhoto2);
            // Slots 2 to 5 start hidden together with their buttons. OnActivityResult reveals each
            // one only after the slot before it gets a successful pick.
            photoImageViews[1].Visibility = ViewStates.Gone;
            photo2Button.Visibility = ViewStates.Gone;
            photo2Button.Click += delegate(object sender, System.EventArgs args)
            {
                Intent = new Intent();
                Intent.SetType("image/*");
                Intent.SetAction(Intent.ActionGetContent);
                StartActivityForResult(Intent.CreateChooser(Intent, "Select Picture 2"), 2);
            };
            
            photoImageViews[2] = FindViewById<ImageView>(Resource.Id.profilePhoto3);
            photoImageViews[2].Visibility = ViewStates.Gone;
              photo3Button.Visibility = ViewStates.Gone;
            photo3Button.Click += delegate(object sender, System.EventArgs args)
            {
                Intent = new Intent();
                Intent.SetType("image/*");
                Intent.SetAction(Intent.ActionGetContent);
                StartActivityForResult(Intent.CreateChooser(Intent, "Select Picture 3"), 3);
            };
            photoImageViews[3] = FindViewById<ImageView>(Resource.Id.profilePhoto4);
            photoImageViews[3].Visibility = ViewStates.Gone;
            photo4Button.Visibility = ViewStates.Gone;
            photo4Button.Click += delegate(object sender, System.EventArgs args)
            {
                Intent = new Intent();
                Intent.SetType("image/*");
                Intent.SetAction(Intent.ActionGetContent);
                StartActivityForResult(Intent.CreateChooser(Intent, "Select Picture 4"), 4);
            };
            
            photoImageViews[4] = FindViewById<ImageView>(Resource.Id.profilePhoto5);
            photoImageViews[4].Visibility = ViewStates.Gone;
            photo5Button.Visibility = ViewStates.Gone;
            photo5Button.Click += delegate(object sender, System.EventArgs args)
            {
                Intent = new Intent();
                Intent.SetType("image/*");
                Intent.SetAction(Intent.ActionGetContent);
                StartActivityForResult(Intent.CreateChooser(Intent, "Select Picture 5"), 5);
            };

            Button submitButton = FindViewById<Button>(Resource.Id.submitButton);
            // The height is scaled from the display metrics as margin times multiplier. For
            // example, a margin of 10 with a multiplier of 4 would give 40 pixels.
            submitButton.LayoutParameters.Height = MasterPhoneSettings.GetMargin(displayMetrics) * MasterPhoneSettings.BUTTON_HEIGHT_MULTIPLIER;

            // The handler is async, so awaiting the web call frees the UI thread. The continuation
            // resumes on the UI thread, which is why it can build and show alerts directly.
            submitButton.Click += async (sender, args) =>
            {
                HideKeyboard(editTextEmail);
                HideKeyboard(editTextConfirmEmail);
                HideKeyboard(editTextPassword);
                HideKeyboard(editTextPasswordConfirm);
                HideKeyboard(editTextFirst);
                HideKeyboard(editTextLast);
                HideKeyboard(editCaptcha);

                // Values are copied from the fields at click time, so edits made after a failed
                // attempt are picked up on the next tap.
                this.user.WebEmail = editTextEmail.Text;

                this.user.Password = editTextPassword.Text;
                this.user.FirstName = editTextFirst.Text;
                this.user.LastName = editTextLast.Text;
                this.user.City = editTextCity.Text;
                this.user.State = this.state;
                // TryParse leaves zip at 0 for empty text, non-numeric text or a number outside
                // int range. For example, "9021a" gives 0.
                int zip = 0;
                int.TryParse(editTextZip.Text, out zip);
                this.user.Zip = zip;
                this.user.About = editTextBlurb.Text;
                var radio = FindViewById<RadioButton>(Resource.Id.radioButtonGenderFemale);
                // Gender depends only on the female radio button. Any other state, including
                // neither button being checked, yields "male".
                if (radio.Checked)
                    this.user.Gender = "female";
                else
                    this.user.Gender = "male";
                this.user.Birthday = this.date;

                string title = string.Empty;
                string msg = string.Empty;
                string confirmEmail = editTextConfirmEmail.Text;
                // Receives the captcha label text, the typed answer, the confirm email by ref and
                // the confirm password. It fills title and msg by ref for the alert shown when it
                // returns false.
                if (!Common.IsValidUser(this.user, captcha.Text, editCaptcha.Text, ref confirmEmail, editTextPasswordConfirm.Text,
                    ref title, ref msg))
                {
                    AlertDialog alert = new AlertDialog.Builder(this).Create();
                    alert.SetTitle(title);
                    alert.SetMessage(msg);
                    alert.SetButton("OK", delegate { });
                    alert.Show();
                    // After a failed check a new captcha replaces the old one, so the user must
                    // answer the new one on the next try.
                    captcha.Text = "Captcha: " + Common.GetCapcha();
                }
                else
                {
                    // The button is disabled before the await so it cannot start a second request
                    // while the first is running. It is not re-enabled here because pressing OK on
                    // either result dialog finishes the activity.
                    submitButton.Text = "Creating account... please wait.";
                    submitButton.Enabled = false;
                    var friendit = await WebAPIContacter.LoginWithFriendit(this.user, false);
                    // A SearchingWebGuid that differs from Guid.Empty is treated as an already
                    // existing email. An empty Guid leads to the confirmation message.
                    if (friendit.SearchingWebGuid.CompareTo(Guid.Empty) != 0)
                    {
                        
                        AlertDialog alert = new AlertDialog.Builder(this).Create();
                        alert.SetTitle("Login Failed");
                        alert.SetMessage("Email already exists, returning to previous screen so you can try logging in.");
                        alert.SetButton("OK", (s, ev) =>
                        {
                            this.Finish();
                        });
                        alert.Show(); 
                    }
                    else
                    {
                        AlertDialog alert = new AlertDialog.Builder(this).Create();
                        alert.SetTitle("Login Complete");
                        alert.SetMessage("You should receive an email shortly with a link to confirm your account.  Be sure to check your Junk and Spam folders if you do not see the email.  Once your account is confirmed, you can begin using Friendit. Thank you for joining!");
                        alert.SetButton("OK", (s, ev) =>
                        {
                            this.Finish();
                        });
                        alert.Show();
                    }
                }
            };
        }

        String state;

        /// <summary>
        /// Stores the text of the selected spinner entry for the submit handler to copy into the
        /// user.
        /// </summary>
        private void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner) sender;
            state = spinner.GetItemAtPosition(e.Position).ToString();
        }

        /// <summary>
        /// Called through ShowDialog. Only DATE_DIALOG_ID yields a dialog, and it opens on the
        /// currently stored date.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case DATE_DIALOG_ID:
                    // DateTime months run from 1 to 12 while the picker counts from 0 to 11. For
                    // example, March (3) is passed as 2.
                    return new DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day);
            }
            return null;
        }

        ImageView[] photoImageViews;
        Button photo1Button;
        Button photo2Button;
        Button photo3Button;
        Button photo4Button;
        Button photo5Button;
        Bitmap[] recycleBitmapsHolder;

        User user;

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Each case handles the result for one slot, with array index requestCode minus 1.
            switch (requestCode)
            {
                case 1:
                    // A cancelled picker or a missing Intent leaves slot 1 unchanged.
                    if (requestCode == 1 && resultCode == Result.Ok && data != null)
                    {
                        Android.Net.Uri docUri1 = data.Data;

                        // The view is cleared before the old bitmap is recycled, so it never draws
                        // a recycled bitmap. Then the new picture is decoded into the same slot.
                        if (recycleBitmapsHolder[0] != null)
                        {
                            photoImageViews[0].SetImageBitmap(null);
                            AndroidCommon.RecycleBitmap(ref recycleBitmapsHolder[0], true);
                        }

                        // Decodes the picked image into the view and stores the returned data
                        // under key 0. The new bitmap comes back through the ref argument so it
                        // can be recycled later.
                        user.PhotoDataDictionary[0] = AndroidCommon.SetImageViewWithUri(photoImageViews[0], docUri1, this.ContentResolver, 80,
                            1f, ref recycleBitmapsHolder[0]);

                        if (user.PhotoDataDictionary[0] != null)
                        {
                            // File names follow the slot index, "0.jpg" to "4.jpg", and are set
                            // only when photo data came back. A failed decode keeps the slot's
                            // previous name.
                            user.Photos[0] = "0.jpg";
                        }

                        // Only slot 1 also produces icon bytes from its bitmap. The icon path is
                        // set only when those bytes are non-null.
                        user.PhotoIconData = AndroidCommon.BitmapToByteArray(recycleBitmapsHolder[0], 80, 6f);
                        if (user.PhotoIconData != null)
                        {
                            user.PhotoIconUrl = Constants.ProfileIconPath;
                        }

                        // A successful pick in slot 1 reveals slot 2. The cases below reveal the
                        // next slot the same way, up to slot 5.
                        photoImageViews[1].Visibility = ViewStates.Visible;
                        photo2Button.Visibility = ViewStates.Visible;
                    }
                    break;
                case 2:
                    // Same steps as slot 1 for index 1, except that no icon is produced.
                    if (requestCode == 2 && resultCode == Result.Ok && data != null)
                    {
                        Android.Net.Uri docUri2 = data.Data;

                        if (recycleBitmapsHolder[1] != null)
                        {
                            photoImageViews[1].SetImageBitmap(null);
                            AndroidCommon.RecycleBitmap(ref recycleBitmapsHolder[1], true);
                        }

                        user.PhotoDataDictionary[1] = AndroidCommon.SetImageViewWithUri(photoImageViews[1], docUri2, this.ContentResolver, 80,
                            1f, ref recycleBitmapsHolder[1]);

                        if (user.PhotoDataDictionary[1] != null)
                        {
                            user.Photos[1] = "1.jpg";
                        }

                        photoImageViews[2].Visibility = ViewStates.Visible;
                        photo3Button.Visibility = ViewStates.Visible;
                    }
                    break;
                case 3:
                    if (requestCode == 3 && resultCode == Result.Ok && data != null)
                    {
                        Android.Net.Uri docUri3 = data.Data;

                        if (recycleBitmapsHolder[2] != null)
                        {
                            photoImageViews[2].SetImageBitmap(null);
                            AndroidCommon.RecycleBitmap(ref recycleBitmapsHolder[2], true);
                        }

                        user.PhotoDataDictionary[2] = AndroidCommon.SetImageViewWithUri(photoImageViews[2], docUri3, this.ContentResolver, 80,
                            1f, ref recycleBitmapsHolder[2]);

                        if (user.PhotoDataDictionary[2] != null)
                        {
                            user.Photos[2] = "2.jpg";
                        }

                        photoImageViews[3].Visibility = ViewStates.Visible;
                        photo4Button.Visibility = ViewStates.Visible;
                    }
                    break;
                case 4:
                    if (requestCode == 4 && resultCode == Result.Ok && data != null)
                    {
                        Android.Net.Uri docUri4 = data.Data;

                        if (recycleBitmapsHolder[3] != null)
                        {
                            photoImageViews[3].SetImageBitmap(null);
                            AndroidCommon.RecycleBitmap(ref recycleBitmapsHolder[3], true);
                        }

                        user.PhotoDataDictionary[3] = AndroidCommon.SetImageViewWithUri(photoImageViews[3], docUri4, this.ContentResolver, 80,
                            1f, ref recycleBitmapsHolder[3]);

                        if (user.PhotoDataDictionary[3] != null)
                        {
                            user.Photos[3] = "3.jpg";
                        }

                        photoImageViews[4].Visibility = ViewStates.Visible;
                        photo5Button.Visibility = ViewStates.Visible;
                    }
                    break;
                case 5:
                    if (requestCode == 5 && resultCode == Result.Ok && data != null)
                    {
                        // Slot 5 is the last one, so this case reveals nothing after storing the
                        // photo.
                        Android.Net.Uri docUri5 = data.Data;

                        if (recycleBitmapsHolder[4] != null)
                        {
                            photoImageViews[4].SetImageBitmap(null);
                            AndroidCommon.RecycleBitmap(ref recycleBitmapsHolder[4], true);
                        }

                        user.PhotoDataDictionary[4] = AndroidCommon.SetImageViewWithUri(photoImageViews[4], docUri5, this.ContentResolver, 80,
                            1f, ref recycleBitmapsHolder[4]);

                        if (user.PhotoDataDictionary[4] != null)
                        {
                            user.Photos[4] = "4.jpg";
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Queries the media store's Data column for the given URI and returns the first row's
        /// value. It returns null when the query gives no cursor.
        /// </summary>
        private string GetPathToImage(Android.Net.Uri uri)
        {
            string doc = null;
            string[] projection = { MediaStore.Images.Media.InterfaceConsts.Data };
            using (var cursor = base.ManagedQuery(uri, projection, null, null, null))
            {
                if (cursor != null)
                {
                    int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
                    // Positions the cursor on the first row before reading the column.
                    cursor.MoveToFirst();
                    doc = cursor.GetString(columnIndex);
                }
            }
            return doc;
        }



        /// <summary>
        /// Stores the picked date for the submit handler and refreshes the label.
        /// </summary>
        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            date = e.Date;
            UpdateDisplay();
        }

        void UpdateDisplay()
        {
            // "d" is the short date pattern of the current culture, for example 3/14/1990 under
            // en-US.
            dateDisplay.Text = date.ToString("d");
        }

        public void HideKeyboard(EditText editText)
        {
            // Hides the soft keyboard tied to the given field's window. Flag 0 requests no special
            // hide behaviour.
            InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(editText.WindowToken, 0);
        }

        private void RecycleImages()
        {
            // Walks all five slots. Each slot that holds a bitmap first has its view cleared, then
            // its bitmap recycled.
            for (int i = 0; i < recycleBitmapsHolder.Length; i++)
            {
                Bitmap bitmap = recycleBitmapsHolder[i];
                if (bitmap != null)
                {
                    photoImageViews[i].SetImageBitmap(null);
                    AndroidCommon.RecycleBitmap(ref bitmap, true);
                }
            }
        }

        protected override void OnDestroy()
        {
            // Images are released before base.OnDestroy runs.
            RecycleImages();
            base.OnDestroy();
        }
    }
}
