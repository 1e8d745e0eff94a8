/*
 * Runs the app's launch screen, which signs a user in with Facebook or opens a separate Friendit
 * sign-in screen. OnCreate shows the first-run help prompt and wires both buttons. OnResume
 * replays a stored login by clicking the matching button, unless the resume follows a Facebook
 * result handled in OnActivityResult. Opening the Facebook session calls back into Call, which
 * asks Graph for the user and passes it to OnCompleted. OnCompleted builds the shared buddyUser,
 * may add profile photos through nested album and photo requests, and hands it to FinishLogin,
 * which logs in through the web API and starts the next screen. Failures end in ThrowAlert, which
 * lets the user retry or exit.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Util;

using Xamarin.Facebook;

using Org.Json;

using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Albelio.Buddy.Droid.Phone.UI.Settings;

namespace Albelio.Buddy.Droid.Phone.UI
{
    /// <summary>
    /// MainLauncher makes this activity the app's entry screen. It implements both Facebook
    /// callbacks, so the session status and the Graph user result both come back to this instance.
    /// </summary>
    [Activity(Label = "@string/ApplicationName", Theme = "@android:style/Theme.Holo", MainLauncher = true)]
    public class LoginActivity : Activity, Session.IStatusCallback, Request.IGraphUserCallback
    {
        /// <summary>
        /// Built in OnCompleted and filled in later by the nested photo callbacks before it reaches
        /// FinishLogin.
        /// </summary>
        User buddyUser;
        Button facebookButton;
        Button frienditButton;
        /// <summary>
        /// Facebook read permissions, requested on every session open, including retries.
        /// </summary>
        List<string> perms;
        /// <summary>
        /// Set by OnActivityResult and cleared by the next OnResume, so a resume caused by the
        /// Facebook sign-in screen skips CheckLogin once.
        /// </summary>
        bool sessionResult;

        public LoginActivity()
        {
            // The same list goes to every OpenActiveSession call in this class.
            perms = new List<string>() { "user_photos", "email", "user_birthday", "user_location", "user_hometown" };
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Hides the status bar before the layout is set.
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);

            // Set our view from the "Login" layout resource
            this.SetContentView(Resource.Layout.LoginLayout);

            DisplayMetrics metrics = this.Resources.DisplayMetrics;

            // The click handlers below capture this object, so later changes to its flags are made
            // on the same instance that was read here.
            Tutorial t = TutorialHelper.CurrentTutorial;

            // FirstTime is false only before the first launch. It is set and saved before the
            // prompt is shown, so the prompt appears once, whatever the user answers.
            if (!t.FirstTime)
            {
                t.FirstTime = true;
                TutorialHelper.SaveTutorial();

                AlertDialog alert = new AlertDialog.Builder(this).Create();
                alert.SetIcon(Resource.Drawable.aaLauncher);
                alert.SetTitle("New to Friendit?");
                alert.SetMessage("Would you like to enable Help Features that will help you learn Friendit?  You can enable this anytime from \"Settings\".");
                alert.SetButton("Yes", (s, ev) =>
                {
                    // Saved before the explanation dialog, so choosing Yes turns help on even if
                    // that second dialog is dismissed.
                    t.DoHelpFeatures = true;
                    TutorialHelper.SaveTutorial();

                    if (t.DoHelpFeatures)
                    {
                        AlertDialog alert2 = new AlertDialog.Builder(this).Create();
                        alert2.SetIcon(AndroidCommon.ResizeAndTint(Resource.Drawable.aaHelpBlue, this, Color.White, 64, 64, false));
                        alert2.SetTitle("What are help features?");
                        alert2.SetMessage("Help features are messages that will pop up the first time you use any button or feature in Friendit. It will give you a short explanation of what the button or feature does, how to use it, and any shortcuts that are availabe.");
                        alert2.SetButton("OK", (x, lx) => { });
                        alert2.Show();
                    }
                });
                alert.SetButton2("No", (s, ev) => { });
                alert.Show();
            }

            facebookButton = FindViewById<Button>(Resource.Id.facebookBtn);
            // Height in pixels is the display-dependent margin times the shared multiplier, so
            // both buttons scale with the screen.
            facebookButton.LayoutParameters.Height = MasterPhoneSettings.GetMargin(metrics) * MasterPhoneSettings.BUTTON_HEIGHT_MULTIPLIER;
            facebookButton.Click += delegate(object sender, EventArgs args)
            {
                // start the open session flow
                if (t.DoHelpFeatures && !t.FacebookUI)
                {
                    AlertDialog alert = new AlertDialog.Builder(this).Create();
                    alert.SetIcon(Resource.Drawable.aaFacebook);
                    alert.SetTitle("Facebook");
                    alert.SetMessage("Friendit uses your Facebook account to create your Friendit account.  Friendit only use your name, age, and 5 photos from Facebook which you can update later from your \"Profile\".  Friendit will not make posts to your Facebook.");
                    alert.SetButton("OK", (s, ev) => 
                    {
                        // FacebookUI is set and saved before the session opens, so the explanation
                        // is shown only on the first Facebook tap with help on.
                        t.FacebookUI = true;
                        TutorialHelper.SaveTutorial();

                        // Passing this as the callback routes the session's status changes to
                        // Call.
                        Session.OpenActiveSession(this, true, perms, this);
                    });
                    alert.Show();
                }
                else
                    Session.OpenActiveSession(this, true, perms, this);
            };

            frienditButton = FindViewById<Button>(Resource.Id.frienditBtn);
            frienditButton.LayoutParameters.Height = MasterPhoneSettings.GetMargin(metrics) * MasterPhoneSettings.BUTTON_HEIGHT_MULTIPLIER;
            frienditButton.Click += (sender, args) =>
            {
                // Friendit sign-in is handled entirely by the other activity. This screen stays on
                // the back stack behind it.
                Intent form = new Intent(this.ApplicationContext, typeof(FrienditLoginActivity));
                this.StartActivity(form);
            };

            // CheckLogin runs on every OnResume (which follows OnCreate), so a logged-in user who
            // returns to this screen has the sign-in replayed. The OnResume that follows the
            // Facebook sign-in screen's result is the replay under way, so it starts no second one.
        }

        /// <summary>
        /// Chooses between replaying a saved login and offering the buttons, based on the persisted
        /// Tutorial flags.
        /// </summary>
        void CheckLogin()
        {
            Tutorial t = TutorialHelper.CurrentTutorial;

            if (t.LoggedIn)
            {
                // Both buttons are hidden before the replayed click, so the user does not see them
                // while the stored login runs.
                this.facebookButton.Visibility = ViewStates.Gone;
                this.frienditButton.Visibility = ViewStates.Gone;

                switch (t.LoggedInType)
                {
                    // A logged-in state with type None leaves both buttons hidden and starts
                    // nothing.
                    case Tutorial.LogInType.None:
                        break;
                    case Tutorial.LogInType.Facebook:
                        // PerformClick runs the Facebook button's handler, including its one-time
                        // help dialog if that was never shown.
                        this.facebookButton.PerformClick();
                        break;
                    case Tutorial.LogInType.Friendit:
                        this.frienditButton.PerformClick();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                this.facebookButton.Visibility = ViewStates.Visible;
                this.frienditButton.Visibility = ViewStates.Visible;
            }
        }

        protected override void OnResume()
        {
            // Every other resume, including the first one after OnCreate, checks the saved login.
            if (!sessionResult)
                CheckLogin();
            sessionResult = false;

            base.OnResume();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The SDK reports whether it handled this result. True marks the next OnResume as part
            // of a Facebook sign-in.
            sessionResult = Session.ActiveSession.OnActivityResult(this, requestCode, (int)resultCode, data);
        }

        /// <summary>
        /// Disables the Facebook button and hides the Friendit one while the Graph user is
        /// processed. Later steps restore or replace this state.
        /// </summary>
        private void ShowAttemptingLogin()
        {
            this.facebookButton.Enabled = false;
            this.facebookButton.Text = "Attempting login...";
            this.frienditButton.Visibility = ViewStates.Invisible;
        }

        #region Session.IStatusCallback Members

        public void Call(Session session, SessionState state, Java.Lang.Exception exception)
        {
            // Only an opened session starts the /me request. A failed or cancelled sign-in shows the
            // alert that brings back the buttons; opening and closed states are ignored here.
            if (session.IsOpened)
            {
                // This instance is also the Graph user callback, so the result arrives in
                // OnCompleted.
                Request.ExecuteMeRequestAsync(session, this);
            }
            else if (state == SessionState.ClosedLoginFailed)
            {
                this.ThrowAlert();
            }
        }

        #endregion

        /// <summary>
        /// Handler for the missing-email alert. Clearing the stored token before reopening makes
        /// Facebook ask for an account again instead of reusing the current one.
        /// </summary>
        private void RetryFacebookLogin(object s, DialogClickEventArgs ev)
        {
            if (Session.ActiveSession != null)
            {
                Session.ActiveSession.CloseAndClearTokenInformation();
            }
            Session.OpenActiveSession(this, true, perms, this);
        }

        private void ExitLogin(object s, DialogClickEventArgs ev)
        {
            this.Finish();
        }

        /// <summary>
        /// Used by the suspended-account dialog. It only makes the buttons visible and leaves the
        /// Facebook button's text and enabled state to FinishLogin's reset.
        /// </summary>
        private void ShowLoginButtons(object s, DialogClickEventArgs ev)
        {
            this.facebookButton.Visibility = ViewStates.Visible;
            this.frienditButton.Visibility = ViewStates.Visible;
        }

        #region Request.IGraphUserCallback Members

        public async void OnCompleted(Xamarin.Facebook.Model.IGraphUser user, Response response)
        {
            // The busy state is posted to the UI thread before any checks, so it also appears when
            // the user turns out null.
            RunOnUiThread(() => ShowAttemptingLogin());

            if (user != null)
            {
                // The email is read from the raw JSON. A missing key and an empty string are
                // treated the same, and either blocks the login.
                if (!response.GraphObject.InnerJSONObject.Has("email") ||
                    response.GraphObject.InnerJSONObject.GetString("email") == string.Empty)
                {
                    AlertDialog alert = new AlertDialog.Builder(this).Create();
                    alert.SetTitle("Friendit - Facebook Login");
                    alert.SetMessage("There is no valid email address associated to this Facebook Account.  Please add an email address to this account using the Facebook website or Facebook app or log in with a different account.");
                    alert.SetButton("OK", RetryFacebookLogin);
                    alert.SetButton2("Exit", ExitLogin);
                    alert.Show();
                }
                else
                {
                    // The location name is split on ", ": "Austin, Texas" gives city "Austin" and
                    // state "Texas", "Paris" gives city "Paris" and an empty state, and any parts
                    // after the second are dropped.
                    string city = string.Empty;
                    string state = string.Empty;
                    if (user.Location != null && !string.IsNullOrEmpty(user.Location.Name))
                    {
                        string[] cityState = user.Location.Name.Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                        city = cityState[0];
                        state = cityState.Length > 1 ? cityState[1] : string.Empty;
                    }

                    // Id must be numeric and Birthday present and parseable. Int64.Parse and
                    // DateTime.Parse throw otherwise. Graph gives the birthday month first, whatever
                    // the device's regional setting.
                    buddyUser = new User()
                    {
                        FacebookId = Int64.Parse(user.Id),
                        FacebookEmail = response.GraphObject.InnerJSONObject.GetString("email"),
                        FirstName = user.FirstName,
                        LastName = user.LastName,
                        Birthday = DateTime.Parse(user.Birthday, System.Globalization.CultureInfo.InvariantCulture),
                        City = city,
                        State = state,
                        Gender = response.GraphObject.InnerJSONObject.GetString("gender"),
                        Photos = new Dictionary<int, string>(),
                    };

                    // Only a null result from GetFacebook leads to fetching photos. Otherwise
                    // FinishLogin runs with no photos. A failed call shows the connection alert.
                    User u;
                    // Any exception from the web call ends the flow with the connection alert, so
                    // buddyUser is never sent to FinishLogin in that case.
                    try
                    {
                        u = await WebAPIContacter.GetFacebook(buddyUser);
                    }
                    catch (Exception)
                    {
                        ThrowAlert();
                        return;
                    }

                    if (u == null)
                    {
                        bool foundProfilePictures = false;

                        // The albums request runs asynchronously, and its callback finishes the
                        // login. OnCompleted returns right after sending it.
                        Request.ExecuteGraphPathRequestAsync(Session.ActiveSession, string.Format("{0}/albums", user.Id),
                            new RequestCallback(async (albumsResponse) =>
                            {
                                // A failed request has no albums: the login goes on with no photos.
                                if (albumsResponse.Error != null)
                                {
                                    await FinishLogin(buddyUser);
                                    return;
                                }

                                // Albums are searched by exact name and type. Each match sets
                                // foundProfilePictures and starts a photos request whose callback
                                // calls FinishLogin.
                                JSONArray albums = albumsResponse.GraphObject.InnerJSONObject.GetJSONArray("data");
                                for (int i = 0; i < albums.Length(); i++)
                                {
                                    JSONObject album = albums.GetJSONObject(i);
                                    if (album.GetString("name") == "Profile Pictures" && album.GetString("type") == "profile")
                                    {
                                        foundProfilePictures = true;

                                        // Sent from inside the albums callback.
                                        // foundProfilePictures is already true when the loop ends,
                                        // so the check below does not finish the login a second
                                        // time.
                                        Request.ExecuteGraphPathRequestAsync(Session.ActiveSession, string.Format("{0}/photos", album.GetString("id")),
                                            new RequestCallback(async (photosResponse) =>
                            {
                                // A failed request has no photos: the login goes on without them.
                                if (photosResponse.Error != null)
                                {
                                    await FinishLogin(buddyUser);
                                    return;
                                }

                                JSONArray data = photosResponse.GraphObject.InnerJSONObject.GetJSONArray("data");

                                // At most five photos are used: with 3 photos count is 3, with 12
                                // it is 5.
                                int count = 5;
                                if (data.Length() < count)
                                    count = data.Length();

                                // The smallest-width search starts at Int32.MaxValue so the first
                                // image always replaces it. With no images the icon stays an empty
                                // string.
                                string smallestImage = string.Empty;
                                int smallestWidth = Int32.MaxValue;

                                for (int j = 0; j < count; j++)
                                {
                                    JSONArray images = data.GetJSONObject(j).GetJSONArray("images");
                                    // The first size under 600 pixels wide is stored under key j,
                                    // in the order Graph lists them. For widths 960, 720, 480 and
                                    // 320 the 480 one is kept. If none is under 600, key j is left
                                    // out.
                                    for (int k = 0; k < images.Length(); k++)
                                    {
                                        int width = images.GetJSONObject(k).GetInt("width");
                                        if (width < 600)
                                        {
                                            buddyUser.Photos.Add(j, images.GetJSONObject(k).GetString("source"));
                                            break;
                                        }
                                    }

                                    // Only the first photo supplies the icon: from widths 960, 480
                                    // and 130, the 130-wide source becomes PhotoIconUrl.
                                    if (j == 0)
                                    {
                                        for (int k = 0; k < images.Length(); k++)
                                        {
                                            int width = images.GetJSONObject(k).GetInt("width");
                                            if (width < smallestWidth)
                                            {
                                                smallestWidth = width;
                                                smallestImage = images.GetJSONObject(k).GetString("source");
                                            }
                                        }

                                        buddyUser.PhotoIconUrl = smallestImage;
                                    }
                                }

                                await FinishLogin(buddyUser);
                            }));
                                    }
                                }

                                // Without a matching album no photos request is sent, so the login
                                // finishes here with an empty Photos dictionary.
                                if (!foundProfilePictures)
                                    await FinishLogin(buddyUser);
                            }));
                    }
                    else
                    {
                        // A non-null result from GetFacebook skips the photo requests, and the
                        // user is sent as built.
                        await FinishLogin(this.buddyUser);
                    }
                }
            }
            else
            {
                // A null Graph user goes straight to the alert that offers retry or exit.
                ThrowAlert();
            }
        }

        /// <summary>
        /// The parameter shadows the buddyUser field. Every call passes that field, so both refer
        /// to the same object.
        /// </summary>
        private async Task FinishLogin(User buddyUser)
        {
            User u;
            try
            {
                // The returned user, not the argument, drives the rest: its WebGuid, location and
                // flags are used below.
                u = await WebAPIContacter.LoginWithFacebook(buddyUser);
            }
            catch (Exception)
            {
                this.ThrowAlert();
                return;
            }
            // An empty WebGuid (no account was made) skips the login, the GPS load and the button
            // reset below, and shows the connection alert instead.
            if (u.WebGuid.CompareTo(System.Guid.Empty) != 0)
            {
                // The location comes from the server's user, so it may differ from the city and
                // state parsed from Facebook.
                AndroidCommon.LoadGPS(this, u.WebGuid, u.City, u.State, u.Zip);

                // Both flags are set locally before LoginUser, so that check sees a confirmed
                // account with a matching password.
                u.PasswordMatch = true;
                u.Confirmed = true;

                Albelio.Buddy.Portables.Business.Common.LoginType loginType = Albelio.Buddy.Portables.Business.Common.LoginUser(u);

                switch (loginType)
                {
                    case Albelio.Buddy.Portables.Business.Common.LoginType.Success:

                        Toast.MakeText(this.ApplicationContext, "Logging in...", ToastLength.Long).Show();

                        Tutorial t = TutorialHelper.CurrentTutorial;
                        t.LoggedIn = true;
                        t.LoggedInType = Tutorial.LogInType.Facebook;
                        TutorialHelper.SaveTutorial();

                        // The first successful Facebook login offers category setup. Any later
                        // login goes straight to the prospect screen.
                        if (!t.FirstFacebookLogin)
                        {
                            t.FirstFacebookLogin = true;
                            TutorialHelper.SaveTutorial();

                            AlertDialog alert = new AlertDialog.Builder(this).Create();
                            alert.SetIcon(AndroidCommon.ResizeAndTint(Resource.Drawable.aaAppHelpBlue, this, Color.White, 64, 64, false));
                            alert.SetTitle("Categories");
                            alert.SetMessage("Would you like to set up your categories now or later?");
                            alert.SetButton("Now", (x, ev) =>
                                {
                                    // Opens the top-level category list: parentId 0 with the
                                    // Category type. The prospect screen is not started on this
                                    // path.
                                    Intent frmMyCategories = new Intent(this.ApplicationContext, typeof(Categories.CategoriesActivity));
                                    frmMyCategories.PutExtra("myWebGuid", u.WebGuid.ToString());
                                    frmMyCategories.PutExtra("categoryType", (int)Category.CategoryType.Category);
                                    frmMyCategories.PutExtra("parentId", 0);
                                    frmMyCategories.PutExtra("title", "My Categories");
                                    frmMyCategories.PutExtra("adFree", false);
                                    this.StartActivity(frmMyCategories);
                                });
                            alert.SetButton2("Later", (x, ev) =>
                                {
                                    LoginWithCategory(u);
                                });
                            alert.Show();
                        }
                        else
                            LoginWithCategory(u);
                        break;
                    // A connection error and a failed login both end in the same retry-or-exit
                    // alert.
                    case Albelio.Buddy.Portables.Business.Common.LoginType.ConnectionError:
                        this.ThrowAlert();
                        break;
                    case Albelio.Buddy.Portables.Business.Common.LoginType.Suspended:
                        // A suspended account gets its own dialog, whose OK only brings the
                        // buttons back through ShowLoginButtons.
                        AlertDialog alert2 = new AlertDialog.Builder(this).Create();
                        alert2.SetTitle("Login Alert");
                        alert2.SetMessage("Your account is Suspended due to violation of Friendit rules.  You can attempt to restore your account by emailing support@appsupport.example");
                        alert2.SetButton("OK", this.ShowLoginButtons);
                        alert2.Show();
                        break;
                    case Albelio.Buddy.Portables.Business.Common.LoginType.Failed:
                        this.ThrowAlert();
                        break;
                }

                // Runs for every outcome with a non-empty WebGuid. It restores the Facebook
                // button's text and enabled state but leaves both buttons invisible. The OK
                // handlers of the suspended, failed and connection-error dialogs make them visible
                // again.
                this.RunOnUiThread(() =>
                    {
                        this.facebookButton.Enabled = true;
                        this.facebookButton.Text = "Login with Facebook";
                        this.facebookButton.Visibility = ViewStates.Invisible;
                        this.frienditButton.Visibility = ViewStates.Invisible;
                    });
            }
            else
                this.ThrowAlert();
        }

        /// <summary>
        /// async void, so the caller continues at once. The next screen starts only after the user
        /// settings are fetched, because the ad-free flag is passed along.
        /// </summary>
        private async void LoginWithCategory(User buddyUser)
        {
            Intent frm = new Intent(this.ApplicationContext, typeof(Prospect.ProspectActivity));
            // The logged-in user's guid is passed as a string and identifies whose prospects are
            // shown.
            frm.PutExtra("myWebGuid", buddyUser.WebGuid.ToString());
            // An empty profile guid together with ProfileTypes.Prospect.
            frm.PutExtra("profileWebGuid", Guid.Empty.ToString());
            frm.PutExtra("profileType", (int)Prospect.ProspectActivity.ProfileTypes.Prospect);

            UserSettings us = await WebAPIContacter.GetUserSettings(buddyUser.WebGuid);
            // Reads AdFree from the fetched settings, which are used without a null check.
            frm.PutExtra("adFree", us.AdFree);

            this.StartActivity(frm);
        }

        /// <summary>
        /// Shown for a null Graph user, a failed sign-in or a connection error. OK brings back both
        /// sign-in buttons, the Facebook one ready again, and Exit finishes the activity.
        /// </summary>
        private void ThrowAlert()
        {
            // Built on the activity context, so it must be shown while this activity is alive.
            AlertDialog alert = new AlertDialog.Builder(this).Create();
            alert.SetTitle("Friendit - Facebook Login");
            alert.SetMessage("Friendit uses the Facebook SDK to create your account for you.  If you do not have a valid Facebook account please use Friendit Login.");
            alert.SetButton("OK", (s, ev) =>
            {
                this.facebookButton.Enabled = true;
                this.facebookButton.Text = "Login with Facebook";
                this.facebookButton.Visibility = ViewStates.Visible;
                this.frienditButton.Visibility = ViewStates.Visible;
            });
            alert.SetButton2("Exit", (s, ev) =>
                {
                    // Finishing this launcher activity leaves the login flow without signing in.
                    this.Finish();
                });
            alert.Show();
        }

        #endregion
    }
}
