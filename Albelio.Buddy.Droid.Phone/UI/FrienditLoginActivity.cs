/*
 * Runs an email-and-password login screen and the login flow that goes through a web API. OnCreate
 * sets up the views and the three button handlers. The submit handler disables the buttons and
 * passes a User to Login, which checks the input, awaits the remote login and sorts the result
 * into an outcome. Each outcome either opens the main prospect screen or shows an alert. If the
 * current tutorial holds both an email and a password, OnCreate fills them in and submits them at
 * once. ResetButtons enables the buttons again on the UI thread after each attempt.
 */
namespace Albelio.Buddy.Droid.Phone.UI
{
    using System;
    using System.Linq;

    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.OS;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;

    using Albelio.Buddy.Droid.Phone.UI.Categories;
    using Albelio.Buddy.Droid.Phone.UI.Settings;
    using Albelio.Buddy.Portables.Business;
    using Albelio.Buddy.Portables.Business.Droid;
    using Albelio.Buddy.Portables.Models.Buddy;
    using Resource = Albelio.Buddy.Droid.Phone.Resource;
    
    [Activity(Label = "@string/ApplicationName", Theme = "@android:style/Theme.Holo")]            
    public class FrienditLoginActivity : Activity
    {
        /// <summary>
        /// Set once in OnCreate, then read by the click handlers, Login and the keyboard helpers.
        /// </summary>
        private EditText email;
        private EditText password;
        private Button submitButton;
        private Button forgotButton;
        private Button createButton;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.Window.AddFlags(WindowManagerFlags.Fullscreen);            
            SetContentView(Resource.Layout.FrienditLogin);

            DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;

            ScrollView scrollView = this.FindViewById<ScrollView>(Resource.Id.page);            
            // The scroll view is made non-clickable and the root layout is made clickable and
            // focusable in touch mode, so a tap on the layout can take focus from the text fields
            // and fire their FocusChange handlers.
            scrollView.Clickable = false;

            RelativeLayout layout = this.FindViewById<RelativeLayout>(Resource.Id.activity_friendit_login);            
            layout.Clickable = true;
            layout.Focusable = true;
            layout.FocusableInTouchMode = true;

            this.email = FindViewById<EditText>(Resource.Id.EmailEditText);
            // The handler does not check whether focus was gained or lost, so the keyboard is
            // hidden in both cases.
            this.email.FocusChange += ((senderFirst, argsFirst) =>
            {
                HideKeyboard(email);
                
            });
            this.password = FindViewById<EditText>(Resource.Id.PasswordEditText);
            this.password.FocusChange += ((senderFirst, argsFirst) =>
            {
                HideKeyboard(password);
            });

            this.submitButton = FindViewById<Button>(Resource.Id.SubmitLoginButton);
            this.forgotButton = FindViewById<Button>(Resource.Id.ForgotPasswordButton);
            this.createButton = FindViewById<Button>(Resource.Id.CreateButton);
            
            // The height is in pixels and scales with the screen's margin. For example, a margin
            // of 20 with a multiplier of 3 gives 60. The forgot and create buttons use the same
            // formula.
            this.submitButton.LayoutParameters.Height = MasterPhoneSettings.GetMargin(displayMetrics) * MasterPhoneSettings.BUTTON_HEIGHT_MULTIPLIER;
            // The button text changes and all three buttons are disabled before Login starts, so
            // repeated taps cannot start a second attempt. Login later restores them through
            // ResetButtons.
            this.submitButton.Click += ((sender, args) =>
            {
                this.HideAllKeyboards();
                User user = new User();
                user.WebEmail = this.email.Text;
                user.Password = this.password.Text;

                //Login Text
                
                this.submitButton.Text = "Logging in... please wait.";
                this.submitButton.Enabled = false;
                this.forgotButton.Enabled = false;
                this.createButton.Enabled = false;

				this.Login(user);
            });

            //Tutorial Stuff
            Tutorial tutorial = TutorialHelper.CurrentTutorial;            
            // Both stored values must be non-empty. PerformClick runs the submit handler straight
            // away, so that handler has to be attached before this point. The failed and suspended
            // branches clear the stored password, which stops a rejected login from being
            // submitted again here.
            if (!string.IsNullOrEmpty(tutorial.WebEmail) && !string.IsNullOrEmpty(tutorial.Password))
            {
                this.email.Text = tutorial.WebEmail;
                this.password.Text = tutorial.Password;

                this.submitButton.PerformClick();
            }

            this.forgotButton.LayoutParameters.Height = MasterPhoneSettings.GetMargin(displayMetrics) * MasterPhoneSettings.BUTTON_HEIGHT_MULTIPLIER;
            this.forgotButton.Click += ((sender, args) =>
            {
                this.HideAllKeyboards();
                User user = new User();
                user.WebEmail = this.email.Text;
                user.Password = string.Empty;

                // The request is sent only when the email is valid, with an empty password and
                // true as the second argument. Its continuation does nothing and is not awaited,
                // so the alert appears whatever the call returns.
                if (Common.IsValidEmail(this.email.Text) == true)
                {
                    WebAPIContacter.LoginWithFriendit(user, true).ContinueWith(result =>
                    {
                    });

                    // The password field is cleared while the reset is pending.
                    this.password.Text = string.Empty;

                    AlertDialog alertPassword = new AlertDialog.Builder(this).Create();
                    alertPassword.SetTitle("Password Alert");
                    alertPassword.SetMessage("You should receive an email shortly with your password if you have a valid account with Friendit - Find Friends.  Be sure to check your Spam and Junk folders if you do not see it soon.");
                    // This handler never disabled the buttons, but ResetButtons also restores the
                    // submit text, so OK leaves the screen in its idle state either way.
                    alertPassword.SetButton("OK", (s, ev) =>
                    {
                        this.ResetButtons();
                    });
                    alertPassword.Show();
                }
                else
                {
                    AlertDialog alertEmailPassword = new AlertDialog.Builder(this).Create();
                    alertEmailPassword.SetTitle("Login Alert");
                    alertEmailPassword.SetMessage("Please enter a valid email in the email text box and hit \"Forgot Password\" button.");
                    alertEmailPassword.SetButton("OK", (s, ev) =>
                    {
                        this.ResetButtons();
                    });
                    alertEmailPassword.Show();
                }
            });

            this.createButton.LayoutParameters.Height = MasterPhoneSettings.GetMargin(displayMetrics) * MasterPhoneSettings.BUTTON_HEIGHT_MULTIPLIER;
            // Opens the account creation screen. The buttons here stay enabled and are not reset.
            this.createButton.Click += ((sender, args) => 
            {
                Intent intent = new Intent(this.ApplicationContext, typeof(FrienditCreateActivity));
                this.StartActivity(intent);
            });            
        }

        /// <summary>
        /// The work is posted to the UI thread because Login can call this after an await has
        /// resumed. Views may only be changed on that thread.
        /// </summary>
        private void ResetButtons()
        {
            this.RunOnUiThread(() =>
            {
                this.submitButton.Text = "Submit";
                this.submitButton.Enabled = true;
                this.forgotButton.Enabled = true;
                this.createButton.Enabled = true;
            });
        }
        /// <summary>
        /// This method is async void, so the submit handler returns at the first await and no
        /// caller sees any exception it throws. Every path that leaves through the else branch
        /// re-enables the buttons only when OK is tapped.
        /// </summary>
        private async void Login(User user)
        {
            // The check uses the fields' current text, not the user argument. Both a valid email
            // and a non-empty password are required.
            if(Common.IsValidEmail(this.email.Text) == true && this.password.Text != string.Empty)
            {
                Toast toast = Toast.MakeText(this.ApplicationContext, "Attempting Log in... please wait on a response.", ToastLength.Long);
                toast.Show();
                
                // The returned User replaces the local one. WebGuid, City, State and Zip used
                // below come from this server response.
                user = await WebAPIContacter.LoginWithFriendit(user, false);

                // Only four outcomes are handled below. Any other value skips the switch, but the
                // buttons are still reset and the tutorial is still saved.
                Common.LoginType loginType = Common.LoginUser(user);                

                // The buttons are reset before the branch, so they are usable again after every
                // outcome, including when an alert is left open.
                this.ResetButtons();                

                Tutorial tutorial = TutorialHelper.CurrentTutorial;

                switch(loginType)
                {
                    case Common.LoginType.Success:

                        Intent intentMain = new Intent(this.ApplicationContext, typeof(Buddy.Droid.Phone.UI.Prospect.ProspectActivity));
                        AndroidCommon.LoadGPS(this.ApplicationContext, user.WebGuid, user.City, user.State, user.Zip);
                        intentMain.PutExtra("myWebGuid", user.WebGuid.ToString());
                        // An empty Guid for the profile combined with the Prospect type is what
                        // the main screen receives on login.
                        intentMain.PutExtra("profileWebGuid", Guid.Empty.ToString());
                        intentMain.PutExtra("profileType", (int)Buddy.Droid.Phone.UI.Prospect.ProspectActivity.ProfileTypes.Prospect);

                        // A second await: the main intent is started only after the user settings
                        // have been fetched and their ad-free flag added.
                        UserSettings userSettings = await WebAPIContacter.GetUserSettings(user.WebGuid);

                        intentMain.PutExtra("adFree", userSettings.AdFree);

                        // The credentials are kept in the tutorial. SaveTutorial below stores
                        // them, so the next OnCreate can log in automatically.
                        tutorial.WebEmail = this.email.Text;
                        tutorial.Password = this.password.Text;
                        
                        // Only the first successful login shows the categories prompt. "Now" opens
                        // the categories screen with parent 0 and adFree false and never starts
                        // the main intent. "Later" opens the main screen.
                        if(tutorial.LoggedIn == false)
                        {
                            tutorial.LoggedIn = true;
                            tutorial.LoggedInType = Tutorial.LogInType.Friendit;

                            AlertDialog alert = new AlertDialog.Builder(this).Create();
                            alert.SetIcon(AndroidCommon.ResizeAndTint(Resource.Drawable.categories, this, Android.Graphics.Color.White, 64, 64, false));
                            alert.SetTitle("Categories");
                            alert.SetMessage("Would you like to set up your categories now or later?");
                            alert.SetButton("Now", (s, ev) =>
                            {                                
                                Intent intentCategories = new Intent(this.ApplicationContext, typeof(CategoriesActivity));
                                intentCategories.PutExtra("myWebGuid", user.WebGuid.ToString());
                                intentCategories.PutExtra("categoryType", (int)Category.CategoryType.Category);
                                intentCategories.PutExtra("parentId", 0);
                                intentCategories.PutExtra("title", "My Categories");
                                intentCategories.PutExtra("adFree", false);
                                this.StartActivity(intentCategories);
                            });
                            alert.SetButton2("Later", (s, ev) =>
                            {
                                this.StartActivity(intentMain);
                            });
                            alert.Show();                            
                        }
                        else
                        {
                            this.StartActivity(intentMain);
                        }
                        break;

                    // The password is cleared in both the field and the tutorial, so the
                    // auto-login check in OnCreate will not submit it again.
                    case Common.LoginType.Failed:

                        //login failed
                        this.RunOnUiThread(() =>
                        {
                            this.password.Text = string.Empty;
                            tutorial.Password = string.Empty;

                            AlertDialog alert = new AlertDialog.Builder(this).Create();
                            alert.SetTitle("Login Alert");
                            alert.SetMessage("Login failed, please try again or request your password by email with \"Forgot Password\" button.");
                            alert.SetButton("OK", (s, ev) =>
                            {
                                return;
                            });
                            alert.Show();
                        });
                        break;

                    // Same clearing as the failed branch, so a suspended account is not
                    // auto-submitted at the next start.
                    case Common.LoginType.Suspended:

                        //suspended.
                        this.RunOnUiThread(() =>
                        {
                            this.password.Text = string.Empty;
                            tutorial.Password = string.Empty;

                            AlertDialog alert = new AlertDialog.Builder(this).Create();
                            alert.SetTitle("Login Alert");
                            alert.SetMessage("Your account is Suspended due to violation of Friendit rules.  You can attempt to restore your account by emailing support@app.example");
                            alert.SetButton("OK", (s, ev) =>
                            {
                                return;
                            });
                            alert.Show();
                        });
                        
                        break;
                    // The credentials are kept in this case. "Send again" shows its toast first
                    // and then awaits the resend request for the returned user's email.
                    case Common.LoginType.Pending:
                        //account not yet confirmed
                        this.RunOnUiThread(() =>
                        {
                            AlertDialog alert = new AlertDialog.Builder(this).Create();
                            alert.SetTitle("Login Alert");
                            alert.SetMessage("Your account is still pending confirmation.  Please check your email, including spam and junk folders for your Friendit confirmation email.  It can sometimes take up to 5 minutes to receive a confirmation email.");
                            alert.SetButton("OK", (s, ev) =>
                            {
                                return;
                            });
                            alert.SetButton2("Send again", async (s, ev) =>
                            {
                                Toast.MakeText(this.ApplicationContext, "Confirmation email sent.", ToastLength.Long).Show();
                                await WebAPIContacter.GetAResendOnConfimation(user.WebEmail);
                            });
                            alert.Show();
                        });

                        break;
                }
                // Runs after every outcome, so the tutorial changes above (new credentials,
                // LoggedIn flag, cleared password) are saved.
                TutorialHelper.SaveTutorial();
            }
            else
            {
                // Shown when the email is invalid or the password is empty. Nothing is sent to the
                // server.
                AlertDialog alert = new AlertDialog.Builder(this).Create();
                alert.SetTitle("Login Alert");
                alert.SetMessage("Please enter a valid email in the email text box and hit Forgot Password button.");
                alert.SetButton("OK", (s, ev) =>
                {
                    this.ResetButtons();
                });
                alert.Show();
            }
        }

        private void HideAllKeyboards()
        {
            this.HideKeyboard(email);
            this.HideKeyboard(password);
        }
        
        /// <summary>
        /// Asks the input method service to hide the soft keyboard tied to the given field's window
        /// token.
        /// </summary>
        public void HideKeyboard(EditText editText)
        {
            var inputMethodManager =
                this.GetSystemService(Context.InputMethodService)
                    .JavaCast<InputMethodManager>();
            inputMethodManager.HideSoftInputFromWindow(editText.WindowToken, HideSoftInputFlags.None);
        }

        protected override void OnResume()
        {
            // Only calls the base implementation and adds no behaviour.
            base.OnResume();
        }
    }
}
