/*
 * Runs the app's Settings screen on the host through text commands and checks where each control
 * leads: the activity and extras each button passes on, the help flag kept across a restart, the
 * Faq and Suggestions pages and their banner, log out with its cancel path, and push registration
 * with a received message. One helper signs in through a stubbed Facebook profile on a chosen data
 * folder. The other starts fresh with a new user and opens Settings directly.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Albelio.Buddy.Droid.Phone.UI;
using Albelio.Buddy.Droid.Phone.UI.Categories;
using Albelio.Buddy.Droid.Phone.UI.Matches;
using Albelio.Buddy.Droid.Phone.UI.Prospect;
using Albelio.Buddy.Droid.Phone.UI.Settings;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Android.App;
using Android.Runtime;
using Android.Webkit;
using Session = Xamarin.Facebook.Session;
using Xunit;

namespace Albelio.Buddy.Tests
{
    /// <summary>Settings, its pages, log out and push messages, driven through the app on the host stand-in.</summary>
    [Collection("webapi")]
    public class SettingsTests
    {
        /// <summary>Signs in with Facebook from the login screen (categories "Later"); answers the user's guid.</summary>
        private static async Task<Guid> SignInWithFacebook(string dataDir)
        {
            // A random id from 1 up to long.MaxValue minus one gives a new Facebook account on
            // each call, and the same id keys the stubbed albums entry.
            string id = new Random().NextInt64(1, long.MaxValue).ToString();
            var me = new { id, email = "fb" + id + "@test.example", first_name = "Bob", last_name = "Ray", birthday = "05/06/1991", gender = "male" };
            // The albums entry holds an empty list, so no photos are offered.
            AppHost.StartApp(dataDir: dataDir, standIn: new { facebook = new System.Collections.Generic.Dictionary<string, object> { ["me"] = me, [id + "/albums"] = new { data = new object[0] } } });
            Host.Execute("tap facebookBtn");
            Assert.Contains("ProspectActivity", Host.Execute("dialog Later"));
            // The guid is read from the web API by the same Facebook id.
            return (await WebAPIContacter.GetFacebook(new User { FacebookId = long.Parse(id) })).WebGuid;
        }

        /// <summary>Starts the app on a fresh data folder and opens Settings for a new user.</summary>
        private static async Task<Guid> OpenSettings(bool adFree)
        {
            AppHost.StartApp();
            User user = await AppHost.NewUser("Ann");
            // Settings opens directly, with adFree passed as lowercase true or false.
            Assert.Contains("SettingsActivity", Host.Execute("start SettingsActivity myWebGuid=" + user.WebGuid + " adFree=" + (adFree ? "true" : "false")));
            return user.WebGuid;
        }

        [Fact]
        public async Task EachSettingsButtonOpensItsScreenWithTheUsersGuidAndAdFree()
        {
            Guid me = await OpenSettings(adFree: true);
            var expected = new (string Button, Type Screen)[]
            {
                ("buttonEditAccount", typeof(FrienditEditActivity)), ("buttonViewAccount", typeof(ProspectActivity)),
                ("buttonEditCategories", typeof(CategoriesActivity)), ("buttonGeoEnabled", typeof(AllowGpsActivity)),
                ("buttonFaq", typeof(FaqActivity)), ("buttonSuggestions", typeof(SuggestionsActivity)),
            };
            // Each pass starts on Settings, taps one button, checks the screen type and that the
            // guid and ad-free flag were passed on, then finishes that screen.
            foreach (var (button, screen) in expected)
            {
                Host.Execute("tap " + button);
                Activity top = Host.Top;
                Assert.IsType(screen, top);
                Assert.Equal(me.ToString(), top.Intent.GetStringExtra("myWebGuid"));
                Assert.True(top.Intent.GetBooleanExtra("adFree", false));
                // The profile opens as the user's own, and categories open at the top level with
                // parent id 0.
                if (top is ProspectActivity)
                    Assert.Equal((int)ProspectActivity.ProfileTypes.Mine, top.Intent.GetIntExtra("profileType", -1));
                if (top is CategoriesActivity)
                {
                    Assert.Equal((int)Category.CategoryType.Category, top.Intent.GetIntExtra("categoryType", -1));
                    Assert.Equal(0, top.Intent.GetIntExtra("parentId", -1));
                }
                // Finish runs on the UI thread. After the empty command Settings must be on top
                // again, so the next button is tapped from Settings.
                Host.OnUi(top.Finish);
                Host.Execute("");
                Assert.IsType<SettingsActivity>(Host.Top);
            }
            Host.Stop();
        }

        [Fact]
        public async Task EnableHelpTurnsHelpOnAndKeepsItInTheTutorialFile()
        {
            Guid me = await OpenSettings(adFree: false);
            Assert.Null(Host.OpenDialog);   // help is off: no Settings tip
            Assert.Contains("Help features are on.", Host.Execute("tap buttonEnableHelp"));

            // Restarting on the same data folder shows the flag was written to the tutorial file.
            // With it on, Settings now opens with its "Settings" tip dialog.
            AppHost.Start(Host.DataDir);
            Assert.True(TutorialHelper.CurrentTutorial.DoHelpFeatures);
            Assert.Contains("dialog \"Settings\"", Host.Execute("start SettingsActivity myWebGuid=" + me));
            Host.Stop();
        }

        [Fact]
        public async Task FaqAndSuggestionsShowTheirTitleAndPageWithJavaScriptUnderTheNavigationBar()
        {
            Guid me = await OpenSettings(adFree: false);
            Host.Execute("tap buttonFaq");
            string faq = Host.Screen();
            Assert.Contains("titleTextView \"F.A.Q.\"", faq);
            Assert.Contains("AdView banner", faq);
            Assert.Contains("settingsButton", faq);
            WebView web = Host.Find<WebView>("webview");
            Assert.EndsWith("/Faq/Faq", web.Url);
            Assert.True(web.Settings.JavaScriptEnabled);

            Host.Execute("back");
            Host.Execute("tap buttonSuggestions");
            Assert.Contains("titleTextView \"Suggestions\"", Host.Screen());
            Assert.EndsWith("/Suggestions/Suggestions", Host.Find<WebView>("webview").Url);
            Assert.True(Host.Find<WebView>("webview").Settings.JavaScriptEnabled);

            // Starting Suggestions again with the flag set ties the banner to the adFree extra.
            Host.Execute("start SuggestionsActivity myWebGuid=" + me + " adFree=true");
            Assert.DoesNotContain("AdView", Host.Screen());   // ad-free: no banner
            Host.Stop();
        }

        [Fact]
        public async Task LogOutClearsTheLoginAndFacebookSessionAndAStartAgainShowsTheLoginButtons()
        {
            string dataDir = AppHost.NewDataDir();
            await SignInWithFacebook(dataDir);
            Host.Execute("tap settingsButton");
            Host.Execute("tap buttonLogOut");
            // Cancel must leave Settings on top, the Facebook session open and the tutorial still
            // marked logged in.
            Host.Execute("dialog Cancel");   // cancel keeps everything
            Assert.IsType<SettingsActivity>(Host.Top);
            Assert.True(Session.ActiveSession.IsOpened);
            Assert.True(TutorialHelper.CurrentTutorial.LoggedIn);

            Host.Execute("tap buttonLogOut");
            // Confirming leaves LoginActivity as the only activity, with the Facebook session
            // closed and its token gone.
            Assert.Contains("LoginActivity", Host.Execute("dialog Log Out"));
            Assert.IsType<LoginActivity>(Assert.Single(Host.Activities));
            Assert.True(Session.ActiveSession.IsClosed);
            Assert.Null(Session.ActiveSession.AccessToken);
            Assert.False(TutorialHelper.CurrentTutorial.LoggedIn);

            // A restart on the same data folder must neither open the email login nor reach the
            // profile screen; both login buttons show instead.
            string start = AppHost.Start(dataDir);
            Assert.DoesNotContain("FrienditLoginActivity", start);
            Assert.DoesNotContain("ProspectActivity", start);
            Assert.Equal(Android.Views.ViewStates.Visible, Host.Find<Android.Widget.Button>("facebookBtn").Visibility);
            Assert.Equal(Android.Views.ViewStates.Visible, Host.Find<Android.Widget.Button>("frienditBtn").Visibility);
            Assert.Single(Host.Activities);
            Host.Stop();
        }

        [Fact]
        public async Task AfterSignInThePushRegistrationIsStoredAndAPushedMessageIsShown()
        {
            Guid me = await SignInWithFacebook(AppHost.NewDataDir());
            // Registration runs in the background, so the settings are polled until a token
            // appears; the device model is stored with it.
            UserSettings settings = await WebApiFixture.Until(() => WebAPIContacter.GetUserSettings(me), s => s.Token != null);
            Assert.False(string.IsNullOrEmpty(settings.Token));
            Assert.Equal(Android.OS.Build.Model, settings.AndroidDevice);

            // The push intent must reach the broadcast receiver, show Hello as a toast, and leave
            // no wake lock held and no error.
            Assert.Contains("GCMBroadcastReceiver", Host.Execute("broadcast com.google.android.c2dm.intent.RECEIVE message=Hello"));
            Assert.Contains("Hello", Host.Toasts);
            Assert.Equal(0, Host.WakeLocksHeld);
            Assert.Empty(Host.Errors);
            Host.Stop();
        }
    }
}
