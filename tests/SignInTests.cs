using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Albelio.Buddy.Droid.Phone.UI;
using Albelio.Buddy.Droid.Phone.UI.Categories;
using Albelio.Buddy.Droid.Phone.UI.Prospect;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Albelio.Buddy.Stubs.WebApi;
using Android.Runtime;
using Android.Widget;
using SkiaSharp;
using Xamarin.Facebook;
using Xunit;
using static Albelio.Buddy.Tests.AppHost;
using static Albelio.Buddy.Tests.WebApiFixture;

namespace Albelio.Buddy.Tests
{
    /// <summary>Facebook sign-in, email sign-in, forgot password, create account and edit profile, driven on the host.</summary>
    [Collection("webapi")]
    public class SignInTests
    {
        /// <summary>
        /// Shared by all tests for Facebook ids and guarded by a lock in NewFacebookId, because
        /// Random is not thread-safe.
        /// </summary>
        private static readonly Random random = new Random();

        private static string NewEmail() => "s" + Guid.NewGuid().ToString("N") + "@test.example";

        /// <summary>
        /// Writes a generated JPEG of the given size to a unique temp path for the picture picker
        /// to return.
        /// </summary>
        private static string JpegFile(int width, int height)
        {
            string path = Path.Combine(Path.GetTempPath(), "buddy-" + Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(path, Jpeg(width, height));
            return path;
        }

        private static readonly Dictionary<string, double[]> places = new Dictionary<string, double[]>
        {
            ["Austin, Texas 0"] = new[] { 30.27, -97.74 }, ["Dallas, TX 75201"] = new[] { 32.78, -96.8 },
        };

        /// <summary>
        /// The Facebook profile: the birthday is in month/day/year order, the location is named
        /// Austin, Texas, and the email may be empty to bring up the no-email alert.
        /// </summary>
        private static Dictionary<string, object> Me(long id, string email) => new Dictionary<string, object>
        {
            ["id"] = id.ToString(), ["first_name"] = "Fay", ["last_name"] = "Bell", ["birthday"] = "04/15/1990",
            ["location"] = new { id = "9", name = "Austin, Texas" }, ["email"] = email, ["gender"] = "female",
        };

        /// <summary>"me" and, when photoUrl is given, a cover album and a "Profile Pictures" album of six photos.</summary>
        private static object FacebookData(long id, string email, string photoUrl = null)
        {
            var facebook = new Dictionary<string, object> { ["me"] = Me(id, email) };
            if (photoUrl != null)
            {
                // Each source is the photo URL plus "&p=photo-width", so a stored URL shows which
                // photo and size the app picked. For example, photo 0 at 480 wide ends in
                // "&p=0-480".
                object Image(int photo, int width) => new { width, source = photoUrl + "&p=" + photo + "-" + width };
                var photos = new List<object> { new { id = "1", images = new[] { Image(0, 960), Image(0, 480), Image(0, 130) } },
                    new { id = "2", images = new[] { Image(1, 720), Image(1, 320) } } };
                // Photos 2 to 5 have one 500-wide image each, giving six photos in all, with ids 1
                // to 6.
                for (int j = 2; j < 6; j++) photos.Add(new { id = (j + 1).ToString(), images = new[] { Image(j, 500) } });
                // Albums are keyed by Facebook id. The profile album's id, "a" plus the id, keys
                // its photo list below, and the cover album has no photos entry.
                facebook[id + "/albums"] = new { data = new[] { new { id = "c" + id, name = "Cover Photos", type = "cover" },
                    new { id = "a" + id, name = "Profile Pictures", type = "profile" } } };
                facebook["a" + id + "/photos"] = new { data = photos };
            }
            return new { facebook, places };
        }

        /// <summary>
        /// Ids start at 100000, so they never hit 0, which a later test uses for an id the server
        /// refuses; the sum fits in a long.
        /// </summary>
        private static long NewFacebookId() { lock (random) return 100000 + random.Next(int.MaxValue); }

        /// <summary>
        /// Null-conditional, so it does nothing when no session exists. Closing clears the cached
        /// token, so the next start must sign in again.
        /// </summary>
        private static void ClearFacebookToken() => Session.ActiveSession?.CloseAndClearTokenInformation();

        /// <summary>
        /// Reads an extra from the intent of the activity on top of the host stack.
        /// </summary>
        private static T Extra<T>(Func<Android.Content.Intent, T> read) => read(Host.Top.Intent);

        /// <summary>
        /// Typing must give no host output, so any dialog or navigation caused by a keystroke fails
        /// the test.
        /// </summary>
        private static void Type(string id, string text) => Assert.Equal("", Host.Execute("type " + id + " " + text));

        [Fact]
        public async Task FacebookSignInSendsPhotosAndLocationThenSignsInAgainAtStart()
        {
            long fbId = NewFacebookId();
            // A fresh user's first photo URL serves as a real image source for the stubbed
            // Facebook photos.
            string photoUrl = (await NewUser()).Photos[0];
            string dataDir = AppHost.NewDataDir();
            ClearFacebookToken();
            // With help on, tapping the button first shows a "Facebook" explanation dialog before
            // sign-in.
            StartApp(help: true, dataDir, FacebookData(fbId, "fay" + fbId + "@fb.example", photoUrl));
            Assert.Contains("dialog \"Facebook\"", Host.Execute("tap facebookBtn"));
            string shown = Host.Execute("dialog OK");
            // After OK, the Facebook login screen finishes at once, a toast is shown and the
            // categories question follows.
            Assert.Contains("→ LoginActivity \"Facebook\" (finished at once)", shown);
            Assert.Contains("toast \"Logging in...\"", shown);
            Assert.Contains("dialog \"Categories\"", shown);

            User stored = Store.FindFacebook(fbId);
            Assert.Equal(("Fay", "Austin", "Texas", new DateTime(1990, 4, 15)), (stored.FirstName, stored.City, stored.State, stored.Birthday));
            // Only five of the six photos are stored. For photo 0 the 480 image is taken from 960,
            // 480 and 130, and for photo 1 the 320 image from 720 and 320; photos 2 to 4 follow
            // and photo 5 is left out.
            Assert.Equal(new[] { "0-480", "1-320", "2-500", "3-500", "4-500" },
                Enumerable.Range(0, 5).Select(i => stored.Photos[i].Substring(stored.Photos[i].IndexOf("&p=") + 3)));
            Assert.Equal(5, stored.Photos.Count);
            // The icon is photo 0's smallest image, the 130-wide one.
            Assert.Equal(photoUrl + "&p=0-130", stored.PhotoIconUrl);
            // The location is sent in the background, so the GPS record is polled until present;
            // Austin, Texas gives 30.27, -97.74.
            Gps gps = await Until(() => Task.FromResult(Store.GetGps(stored.WebGuid)), g => g != null);
            Assert.Equal((30.27, -97.74), (gps.Latitude, gps.Longitude));

            Assert.Contains("→ ProspectActivity", Host.Execute("dialog Later"));
            // The profile screen opens as a prospect with adFree false, since the account is not
            // ad-free yet.
            Assert.Equal((stored.WebGuid.ToString(), (int)ProspectActivity.ProfileTypes.Prospect, false),
                Extra(i => (i.GetStringExtra("myWebGuid"), i.GetIntExtra("profileType", -1), i.GetBooleanExtra("adFree", true))));
            Assert.Equal(Tutorial.LogInType.Facebook, TutorialHelper.CurrentTutorial.LoggedInType);

            // A new start of the app (no token cached) signs the returning user in once: no photos asked for, no question.
            Store.SetAdFree(stored.WebGuid, true);
            ClearFacebookToken();
            // Albums are left out of the restart data, and the count of five below shows the
            // stored photos are kept. The ad-free flag set on the server reaches the profile
            // screen.
            string restart = AppHost.Start(dataDir, FacebookData(fbId, "fay" + fbId + "@fb.example"));
            Assert.DoesNotContain("dialog \"Categories\"", restart);
            Assert.DoesNotContain("dialog \"Facebook\"", restart);
            Assert.Single(Host.Activities.OfType<ProspectActivity>());
            Assert.True(Extra(i => i.GetBooleanExtra("adFree", false)));
            Assert.Equal(5, Store.FindFacebook(fbId).Photos.Count);
            Host.Stop();
        }

        [Fact]
        public async Task FacebookSignInAlertsForNoEmailNoUserAndSuspendedAccount()
        {
            long fbId = NewFacebookId();
            ClearFacebookToken();
            // An empty email brings the no-valid-email alert. OK reopens the Facebook login and
            // meets the same alert, and Exit closes the app without any account being created.
            StartApp(standIn: FacebookData(fbId, ""));
            Assert.Contains("There is no valid email address", Host.Execute("tap facebookBtn"));
            string retry = Host.Execute("dialog OK");
            Assert.Contains("→ LoginActivity \"Facebook\"", retry);
            Assert.Contains("There is no valid email address", retry);
            Assert.Contains("(no screen left: the app is closed)", Host.Execute("dialog Exit"));
            Assert.Null(Store.FindFacebook(fbId));

            StartApp(standIn: new { facebook = new { } });
            Assert.Contains("Friendit uses the Facebook SDK", Host.Execute("tap facebookBtn"));
            Host.Execute("dialog OK");
            // A newline is appended so the expected line, with its trailing newline, also matches
            // when it is the screen's last line; the label must end there.
            Assert.Contains("frienditBtn \"Friendit Login\"\n", Host.Screen() + "\n");

            // The account is made through the API first, so it can be suspended on the server
            // before the app signs in.
            User fb = await WebAPIContacter.LoginWithFacebook(new User { FacebookId = fbId, FirstName = "Fay", LastName = "Bell" });
            Store.SetSuspended(fb.WebGuid, true);
            StartApp(standIn: FacebookData(fbId, "fay@fb.example"));
            Assert.Contains("Your account is Suspended", Host.Execute("tap facebookBtn"));
            // While the suspended alert is open the Facebook button is hidden. After OK both
            // buttons show again and nothing is logged in.
            Assert.Equal(Android.Views.ViewStates.Invisible, ViewStatesOf("facebookBtn"));
            Host.Execute("dialog OK");
            string screen = Host.Screen() + "\n";
            Assert.Contains("facebookBtn \"Login with Facebook\"\n", screen);
            Assert.Contains("frienditBtn \"Friendit Login\"\n", screen);
            Assert.False(TutorialHelper.CurrentTutorial.LoggedIn);
            Host.Stop();
        }

        [Fact]
        public void FacebookSignInOnADayFirstDeviceWithoutAlbumsAndAlertsForADownOrRefusingServer()
        {
            long fbId = NewFacebookId();
            // DefaultThreadCurrentCulture is process-wide, so the previous value is restored in
            // finally even if the steps fail.
            var culture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-GB");
            try
            {
                StartApp(standIn: FacebookData(fbId, "fay@fb.example"));   // its albums request fails
                Assert.Contains("dialog \"Categories\"", Host.Execute("tap facebookBtn"));
            }
            finally { System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture; }
            // In day-first en-GB the birthday must still read as 15 April 1990. With the albums
            // request failing, no photos are stored and no error is logged.
            Assert.Equal((new DateTime(1990, 4, 15), 0), (Store.FindFacebook(fbId).Birthday, Store.FindFacebook(fbId).Photos.Count));
            Assert.Empty(Host.Errors);

            // Id 0: the server makes no account. Before that, the network is down.
            StartApp(standIn: FacebookData(0, "zed@fb.example"));
            // NetworkDown runs the tap with the network cut, giving the same SDK alert as the
            // refusal on the next tap; both leave the login buttons showing.
            Assert.Contains("Friendit uses the Facebook SDK", NetworkDown("tap facebookBtn"));
            Host.Execute("dialog OK");
            Assert.Contains("Friendit uses the Facebook SDK", Host.Execute("tap facebookBtn"));
            Host.Execute("dialog OK");
            string screen = Host.Screen() + "\n";
            Assert.Contains("facebookBtn \"Login with Facebook\"\n", screen);
            Assert.Contains("frienditBtn \"Friendit Login\"\n", screen);
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        /// <summary>
        /// Visibility is read on the UI thread through Host.OnUi.
        /// </summary>
        private static Android.Views.ViewStates ViewStatesOf(string id) => Host.OnUi(() => Host.Find<Android.Views.View>(id).Visibility);

        [Fact]
        public async Task EmailSignInSavesCredentialsAndSignsInAgainAtStart()
        {
            User user = await NewUser(confirmed: true);
            string dataDir = AppHost.NewDataDir();
            StartApp(dataDir: dataDir);
            Host.Execute("tap frienditBtn");
            Type("EmailEditText", user.WebEmail);
            Type("PasswordEditText", "pw1");
            // A correct email and password lead to the categories question, and Now opens the
            // categories screen titled My Categories for this user.
            Assert.Contains("dialog \"Categories\"", Host.Execute("tap SubmitLoginButton"));
            Assert.Contains("→ CategoriesActivity", Host.Execute("dialog Now"));
            Assert.IsType<CategoriesActivity>(Host.Top);
            Assert.Equal((user.WebGuid.ToString(), "My Categories"), Extra(i => (i.GetStringExtra("myWebGuid"), i.GetStringExtra("title"))));
            Tutorial t = TutorialHelper.CurrentTutorial;
            // The email, password and login type are saved in the tutorial, which the restart
            // below relies on.
            Assert.Equal((user.WebEmail, "pw1", true, Tutorial.LogInType.Friendit), (t.WebEmail, t.Password, t.LoggedIn, t.LoggedInType));

            // At the next start the stored login type opens the email screen, whose saved credentials submit themselves.
            AppHost.Start(dataDir);
            // The email login screen and the profile on top of it must each be present exactly
            // once.
            Assert.Single(Host.Activities.OfType<FrienditLoginActivity>());
            Assert.Single(Host.Activities.OfType<ProspectActivity>());
            Assert.IsType<ProspectActivity>(Host.Top);
            Assert.Equal((user.WebGuid.ToString(), (int)ProspectActivity.ProfileTypes.Prospect),
                Extra(i => (i.GetStringExtra("myWebGuid"), i.GetIntExtra("profileType", -1))));
            Host.Stop();
        }

        [Fact]
        public async Task EmailSignInAlertsForBadInputWrongPasswordPendingAndSuspended()
        {
            User pending = await NewUser(), suspended = await NewUser(confirmed: true), confirmed = await NewUser(confirmed: true);
            Store.SetSuspended(suspended.WebGuid, true);
            StartApp();
            Host.Execute("tap frienditBtn");

            Type("EmailEditText", "not-an-email");
            Type("PasswordEditText", "pw1");
            // An invalid address and an empty password both give the same valid-email alert.
            Assert.Contains("Please enter a valid email", Host.Execute("tap SubmitLoginButton"));
            Host.Execute("dialog OK");
            Type("EmailEditText", confirmed.WebEmail);
            Type("PasswordEditText", "");
            Assert.Contains("Please enter a valid email", Host.Execute("tap SubmitLoginButton"));
            Host.Execute("dialog OK");

            Type("PasswordEditText", "wrong");
            Assert.Contains("Login failed", Host.Execute("tap SubmitLoginButton"));
            // A wrong password clears the password field, which is read on the UI thread.
            Assert.Equal("", Host.OnUi(() => Host.Find<EditText>("PasswordEditText").Text));
            Host.Execute("dialog OK");

            Type("EmailEditText", pending.WebEmail);
            Type("PasswordEditText", "pw1");
            Assert.Contains("still pending confirmation", Host.Execute("tap SubmitLoginButton"));
            // Mails to the pending user are counted before Send again. The outbox is then polled
            // until it grows, and exactly one mail must be added.
            int mails = WebApiServer.Outbox.Count(m => m.To == pending.WebEmail);
            Assert.Contains("Confirmation email sent.", Host.Execute("dialog Send again"));
            await Until(() => Task.FromResult(WebApiServer.Outbox.Count(m => m.To == pending.WebEmail)), n => n > mails);
            Assert.Equal(mails + 1, WebApiServer.Outbox.Count(m => m.To == pending.WebEmail));

            Type("EmailEditText", suspended.WebEmail);
            Type("PasswordEditText", "pw1");
            Assert.Contains("Your account is Suspended", Host.Execute("tap SubmitLoginButton"));
            Host.Execute("dialog OK");
            // A suspended account stays on the email login screen and is not marked logged in.
            Assert.IsType<FrienditLoginActivity>(Host.Top);
            Assert.False(TutorialHelper.CurrentTutorial.LoggedIn);
            Host.Stop();
        }

        [Fact]
        public async Task ForgotPasswordMailsThePasswordForAValidEmailOnly()
        {
            User user = await NewUser(confirmed: true);
            StartApp();
            Host.Execute("tap frienditBtn");
            Type("EmailEditText", user.WebEmail);
            Assert.Contains("dialog \"Password Alert\"", Host.Execute("tap ForgotPasswordButton"));
            // The mail is sent in the background, so Until with f => f polls until a mail to this
            // address holds the password.
            await Until(() => Task.FromResult(WebApiServer.Outbox.Any(m => m.To == user.WebEmail && m.Body.Contains("password is: pw1"))), f => f);
            Assert.Contains(WebApiServer.Outbox, m => m.To == user.WebEmail && m.Body.Contains("password is: pw1"));
            Host.Execute("dialog OK");

            Type("EmailEditText", "nobody");
            // An address that is not valid brings the instruction to enter one and tap Forgot
            // Password.
            Assert.Contains("and hit \"Forgot Password\" button.", Host.Execute("tap ForgotPasswordButton"));
            Host.Stop();
        }

        /// <summary>Fills the create form except the captcha.</summary>
        private static void FillCreateForm(string email, string confirmEmail)
        {
            Type("editTextEmail", email);
            Type("editTextConfirmEmail", confirmEmail);
            Type("editTextPassword", "pw1");
            Type("editTextPasswordConfirm", "pw1");
            Type("editTextFirst", "Di");
            Type("editTextLast", "Ng");
        }

        /// <summary>
        /// Reads the captcha label on the UI thread and strips its "Captcha: " prefix, leaving the
        /// text to type.
        /// </summary>
        private static string Captcha() => Host.OnUi(() => Host.Find<TextView>("Captcha").Text).Replace("Captcha: ", "");

        [Fact]
        public async Task CreateAccountStoresTheFormAndPhotosUnconfirmed()
        {
            string email = NewEmail();
            StartApp();
            Host.Execute("tap frienditBtn");
            Assert.Contains("→ FrienditCreateActivity", Host.Execute("tap CreateButton"));
            FillCreateForm(email, email);
            Type("editTextCity", "Dallas");
            Type("editTextZip", "75201");
            Host.Execute("select spinnerState 43");
            Host.Execute("check radioButtonGenderFemale");
            Assert.Contains("date picker", Host.Execute("tap pickDate"));
            Host.Execute("date 1991-02-03");
            // Photo 2's button stays gone until photo 1 is picked, and each pick makes the next
            // button visible, up to photo 5.
            Assert.Equal(Android.Views.ViewStates.Gone, ViewStatesOf("photo2Button"));
            for (int i = 1; i <= 5; i++)
            {
                Assert.Contains("Select Picture " + i, Host.Execute("tap photo" + i + "Button"));
                // The picker returns a 120x90 JPEG, and picking must give no host output.
                Assert.Equal("", Host.Execute("pick " + JpegFile(120, 90)));
                if (i < 5) Assert.Equal(Android.Views.ViewStates.Visible, ViewStatesOf("photo" + (i + 1) + "Button"));
            }
            Assert.Contains("profilePhoto5 image 120x90", Host.Screen());
            Type("editCaptcha", Captcha());
            Assert.Contains("dialog \"Login Complete\"", Host.Execute("tap submitButton"));
            Assert.Contains("← FrienditLoginActivity", Host.Execute("dialog OK"));

            // The stored account is read back through the login API: the password matches, but the
            // account is not confirmed yet.
            User stored = await WebAPIContacter.LoginWithFriendit(new User { WebEmail = email, Password = "pw1" }, false);
            Assert.True(stored.PasswordMatch);
            Assert.False(stored.Confirmed);
            Assert.Equal(("Di", "Ng", "Dallas", "TX", 75201, "female", new DateTime(1991, 2, 3)),
                (stored.FirstName, stored.LastName, stored.City, stored.State, stored.Zip, stored.Gender, stored.Birthday.Date));
            Assert.Equal(5, stored.Photos.Count);
            using var http = new HttpClient();
            using var icon = SKBitmap.Decode(await http.GetByteArrayAsync(stored.PhotoIconUrl));
            // The icon is made from photo 1: 120x90 divided by six gives 20x15.
            Assert.Equal((20, 15), (icon.Width, icon.Height));   // photo 1 at a sixth of its size
            // A mail with a confirm link goes to the new address.
            Assert.Contains(WebApiServer.Outbox, m => m.To == email && m.Body.Contains("/confirm?"));
            Host.Stop();
        }

        [Fact]
        public async Task CreateAccountNamesAFaultWithANewCaptchaAndRefusesAnExistingEmail()
        {
            User existing = await NewUser(confirmed: true);
            StartApp();
            Host.Execute("tap frienditBtn");
            Host.Execute("tap CreateButton");
            string email = NewEmail();
            FillCreateForm(email, "other" + email);
            string captcha = Captcha();
            Type("editCaptcha", captcha);
            // Mismatched emails name the fault in the dialog and load a new captcha, so the old
            // one no longer matches.
            Assert.Contains("dialog \"Invalid Account\": \"The email and its confirmation do not match.\"", Host.Execute("tap submitButton"));
            Assert.NotEqual(captcha, Captcha());
            Host.Execute("dialog OK");

            FillCreateForm(existing.WebEmail, existing.WebEmail);
            Type("editCaptcha", Captcha());
            // A second form with an existing address is refused and returns to the email login.
            // The existing account's first name is still Cy afterwards.
            Assert.Contains("Email already exists", Host.Execute("tap submitButton"));
            Assert.Contains("← FrienditLoginActivity", Host.Execute("dialog OK"));
            Assert.Equal("Cy", (await WebAPIContacter.GetAUser(existing.WebGuid, existing.WebGuid)).FirstName);
            Host.Stop();
        }

        [Fact]
        public async Task EditProfileFillsTheFormAndUpdatesTheAccountThenSendsTheLocation()
        {
            User user = await NewUser(confirmed: true);
            var upload = new User { WebGuid = user.WebGuid };
            // The form shows slot 0 as profilePhoto1 and this slot-3 image as profilePhoto4, at
            // 70x30.
            upload.PhotoDataDictionary[3] = Jpeg(70);   // slots 0 and 3 only
            await WebAPIContacter.PutUpdatedPhoto(upload);
            StartApp(standIn: new { places });
            // A guid with no account leaves the form blank, and back returns to the login screen.
            Host.Execute("start FrienditEditActivity myWebGuid=" + Guid.NewGuid());   // no such account: the form stays blank
            Assert.Contains("← LoginActivity", Host.Execute("back"));
            Assert.Contains("→ FrienditEditActivity", Host.Execute("start FrienditEditActivity myWebGuid=" + user.WebGuid));
            string screen = Host.Screen();
            foreach (string line in new[] { "editTextFirst \"Cy\"", "editTextCity \"Austin\"", "spinnerState \"TX\"", "editTextZip \"78701\"",
                "editTextBlurb \"About Cy\"", "radioButtonGenderFemale [x]", "profilePhoto1 image 40x30", "profilePhoto4 image 70x30", "editTextEmail \"\" gone", "submitButton \"Update Profile\"" })
                Assert.Contains(line, screen);

            Type("editTextFirst", "Cyd");
            Type("editTextCity", "Dallas");
            Type("editTextZip", "75201");
            Type("editTextPassword", "pw2");
            Type("editTextPasswordConfirm", "pw2");
            Type("editCaptcha", Captcha());
            // With the network down the update fails with a toast and no error, so the unchanged
            // form can be submitted again.
            Assert.Contains("toast \"Profile not updated, please try again.\"", NetworkDown("tap submitButton"));
            Assert.Empty(Host.Errors);
            Assert.Contains("dialog \"Profile Updated\"", Host.Execute("tap submitButton"));
            // The update is polled until the new first name shows. The two photos are kept, and
            // the new password pw2 logs in.
            User edited = await Until(() => WebAPIContacter.GetAUser(user.WebGuid, user.WebGuid), u => u.FirstName == "Cyd");
            Assert.Equal(("Cyd", "Dallas", 75201, "TX", "female", 2), (edited.FirstName, edited.City, edited.Zip, edited.State, edited.Gender, edited.Photos.Count));
            Assert.True((await WebAPIContacter.LoginWithFriendit(new User { WebEmail = user.WebEmail, Password = "pw2" }, false)).PasswordMatch);

            // Closing the update dialog asks about categories, and the new Dallas 75201 location
            // is sent as 32.78, -96.8; Later returns to the login screen.
            Assert.Contains("dialog \"Categories\"", Host.Execute("dialog OK"));
            Gps gps = await Until(() => Task.FromResult(Store.GetGps(user.WebGuid)), g => g != null);
            Assert.Equal((32.78, -96.8), (gps.Latitude, gps.Longitude));
            Assert.Contains("← LoginActivity", Host.Execute("dialog Later"));
            Host.Stop();
        }
    }
}
