/*
 * Drives the category screens on the host with text commands ("start", "item", "tap", "type",
 * "back", "dialog"). Each test checks both what the screen shows and what WebAPIContacter reads
 * back afterwards. A test seeds a fresh user's categories or settings through the API, starts the
 * app with StartApp, and opens a screen through Open with the extras that screen reads. Leaving a
 * screen, by back or by a navigation button, is what sends its changes, so the server is read only
 * after those steps. Each test ends with Host.Stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Albelio.Buddy.Droid.Phone.UI.Categories;
using Albelio.Buddy.Droid.Phone.UI.Matches;
using Albelio.Buddy.Droid.Phone.UI.Prospect;
using Albelio.Buddy.Droid.Phone.UI.Settings;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Xunit;
using static Albelio.Buddy.Tests.AppHost;
using static Albelio.Buddy.Tests.WebApiFixture;

namespace Albelio.Buddy.Tests
{
    /// <summary>My Categories, Search For Categories and the navigation bar, driven on the host.</summary>
    [Collection("webapi")]
    public class CategoriesTests
    {
        /// <summary>
        /// Ids in the server's category tree that the tests compare with. BallSports is the first
        /// child of the level opened with parentId 10.
        /// </summary>
        const int Gender = 1, Male = 2, Female = 3, BallSports = 11, Soccer = 12, Tennis = 14;

        /// <summary>
        /// Builds the start command with every extra the category screens read. The title is quoted
        /// so a title with spaces stays one argument, and adFree is written as lowercase text.
        /// </summary>
        private static string Open(string activity, User u, int parentId, int type, string title, bool adFree = false) =>
            Host.Execute($"start {activity} myWebGuid={u.WebGuid} searchingWebGuid={u.SearchingWebGuid} categoryType={type} parentId={parentId} \"title={title}\" adFree={(adFree ? "true" : "false")}");

        /// <summary>
        /// The extras of whichever activity is on top, read right after a navigation to check what
        /// it was given.
        /// </summary>
        private static Bundle Extras => Host.Top.Intent.Extras;

        /// <summary>
        /// Reads the row names from the list's CategoriesAdapter on the UI thread, in adapter
        /// order.
        /// </summary>
        private static List<string> Names(string list) =>
            Host.OnUi(() => { var a = (CategoriesAdapter)Host.Find<ListView>(list).Adapter; return Enumerable.Range(0, a.Count).Select(i => a[i].Name).ToList(); });

        /// <summary>
        /// Reads the checked ids under one parent for one guid straight from the API, so the result
        /// shows what a screen actually saved.
        /// </summary>
        private static async Task<List<int>> Checked(int parentId, Guid guid) =>
            (await WebAPIContacter.GetCategories(parentId, Category.CategoryType.Category, guid)).Where(c => c.IsChecked).Select(c => c.Id).ToList();

        [Fact]
        public async Task MyCategoriesBrowseToggleSaveOnPauseAndBack()
        {
            User u = await NewUser();
            StartApp(help: true);
            // With help on, the first category screen shows its tip dialog. Opening the next level
            // shows none, so the tip appears only once.
            Assert.Contains("dialog \"My Categories\"", Open("CategoriesActivity", u, 0, 0, "My Categories"));
            Host.Execute("dialog OK");
            Assert.Equal("My Categories", Host.Find<TextView>("lblTitle").Text);
            Assert.Equal(new[] { "Food", "Games", "Music", "Sports" }, Names("categoryListView"));

            // Row 3 is Sports, opened with type 1, parentId 10 and its name as the title. Its row
            // 0, Ball Sports, then opens with type 2 and parentId 11.
            string shown = Host.Execute("item categoryListView 3");
            Assert.DoesNotContain("dialog", shown);   // the help tip only once
            Assert.Equal((1, 10, "Sports"), (Extras.GetInt("categoryType"), Extras.GetInt("parentId"), Extras.GetString("title")));
            Host.Execute("item categoryListView 0");
            Assert.Equal((2, BallSports), (Extras.GetInt("categoryType"), Extras.GetInt("parentId")));
            Assert.Equal(new[] { "Basketball", "Soccer", "Tennis" }, Names("categoryListView"));

            // Tapping a leaf's row toggles it just as tapping its box does, so Soccer and Tennis
            // both end checked.
            Host.Execute("item categoryListView 1");                        // a leaf row
            Host.Execute("tap categoryListView 2 categoryItemCheckBox");    // a leaf's box
            Assert.Contains("[x] \"\" | TextView categoryItemTextView \"Tennis\"", Host.Screen());
            // Back saves to the user's own guid only, and the searching guid gets nothing.
            Host.Execute("back");
            Assert.Equal(new[] { Soccer, Tennis }, await Checked(BallSports, u.WebGuid));
            Assert.Empty(await Checked(BallSports, u.SearchingWebGuid));

            Host.Execute("back");
            Host.Execute("back");
            Assert.IsNotType<CategoriesActivity>(Host.Top);
            Host.Stop();
        }

        [Fact]
        public async Task ToggledTwiceSendsLastStateOnceAndPausesAgainSendNothing()
        {
            User u = await NewUser();
            await CheckOn(u.WebGuid, Soccer);
            StartApp(help: false);
            Open("CategoriesActivity", u, BallSports, 2, "Ball Sports");
            // Soccer goes off and on again and Tennis goes on. Leaving through matchesButton sends
            // only the final state.
            Host.Execute("item categoryListView 1");                        // Soccer off
            Host.Execute("tap categoryListView 1 categoryItemCheckBox");    // Soccer on again
            Host.Execute("tap categoryListView 2 categoryItemCheckBox");    // Tennis on
            Host.Execute("tap matchesButton");
            Assert.Equal(new[] { Soccer, Tennis }, await Checked(BallSports, u.WebGuid));

            // After the server is cleared, the two backs pause the screens again. The server stays
            // empty, so changes already sent are not sent again on a later pause.
            WebAPIContacter.DeleteCategories(u.WebGuid, Category.CategoryType.Category);   // cleared meanwhile, as from another screen
            await Until(() => Checked(BallSports, u.WebGuid), l => l.Count == 0);
            Host.Execute("back");
            Host.Execute("back");
            Assert.Empty(await Checked(BallSports, u.WebGuid));   // the sent changes are not sent again
            Host.Stop();
        }

        [Fact]
        public async Task SearchForCategoriesFieldsFromSettingsSavedOnPause()
        {
            User u = await NewUser();
            WebAPIContacter.PutUserSettings(new UserSettings { WebGuid = u.WebGuid, AgeFrom = 30, AgeTo = 60, DistancePreference = 40, OptionalFirst = "Ann" });
            await Until(() => WebAPIContacter.GetUserSettings(u.WebGuid), s => s.AgeFrom == 30);
            StartApp(help: true);
            Assert.Contains("dialog \"Search For Categories\"", Open("SearchingCategoriesActivity", u, 0, 0, "Search For Categories", adFree: true));
            Host.Execute("dialog OK");
            // The fields come from the stored settings: location from DistancePreference, then the
            // two ages, the first name, and an empty last name.
            Assert.Equal(new[] { "40", "30", "60", "Ann", "" },
                new[] { "editTextLocation", "editTextAgeFrom", "editTextAgeTo", "editTextFirst", "editTextLast" }.Select(id => Host.Find<EditText>(id).Text));
            Assert.Equal(new[] { "Food", "Games", "Gender", "Music", "Sports" }, Names("lvCategories"));

            // "abc" is not a number, and the saved AgeFrom then reads 18.
            Host.Execute("type editTextAgeFrom abc");
            Host.Execute("type editTextAgeTo 45");
            Host.Execute("type editTextLocation 10");
            Host.Execute("type editTextLast Lee");
            var top = Host.Top;
            // With the keyboard open, the first tap on a row only closes it and the same activity
            // stays on top. The second tap opens Sports, which is row 4 here because this list
            // includes Gender.
            Host.Execute("item lvCategories 4");    // only closes the keyboard
            Assert.Same(top, Host.Top);
            Host.Execute("item lvCategories 4");
            Assert.Equal((1, 10, u.SearchingWebGuid.ToString()), (Extras.GetInt("categoryType"), Extras.GetInt("parentId"), Extras.GetString("searchingWebGuid")));
            Assert.Equal(Android.Views.ViewStates.Gone, Host.Find<RelativeLayout>("titleLayout").Visibility);
            // The settings are read without waiting, because they are already saved by the time
            // the child screen opens.
            UserSettings s = await WebAPIContacter.GetUserSettings(u.WebGuid);
            Assert.Equal((18, 45, 10, "Ann", "Lee"), (s.AgeFrom, s.AgeTo, s.DistancePreference, s.OptionalFirst, s.OptionalLast));

            // Rows 0 and 1 are Ball Sports and Soccer. Back saves Soccer for the searching guid
            // and nothing for the user's own guid.
            Host.Execute("item lvCategories 0");
            Host.Execute("item lvCategories 1");
            Host.Execute("back");
            Assert.Equal(new[] { Soccer }, await Checked(BallSports, u.SearchingWebGuid));
            Assert.Empty(await Checked(BallSports, u.WebGuid));
            Host.Stop();
        }

        [Fact]
        public async Task UncheckingBothGendersWarns()
        {
            User u = await NewUser();
            await CheckOn(u.SearchingWebGuid, Male);
            StartApp(help: false);
            Open("SearchingCategoriesActivity", u, 0, 0, "Search For Categories");
            Host.Execute("item lvCategories 2");
            // The screen lists Female before Male, while the API returns Male first.
            Assert.Equal(new[] { "Female", "Male" }, Names("lvCategories"));
            // The alert appears only when the last checked gender would be cleared. Female on and
            // then Male off pass silently. After OK, back still saves both genders unchecked.
            Assert.DoesNotContain("dialog", Host.Execute("item lvCategories 0"));                        // Female on
            Assert.DoesNotContain("dialog", Host.Execute("tap lvCategories 1 categoryItemCheckBox"));   // Male off, Female stays
            Assert.Contains("dialog \"No Genders Alert\"", Host.Execute("item lvCategories 0"));         // Female off
            Host.Execute("dialog OK");
            Host.Execute("back");
            Assert.Empty(await Checked(Gender, u.SearchingWebGuid));

            Host.Execute("item lvCategories 4");
            Host.Execute("item lvCategories 0");
            // The same toggle twice on a Ball Sports leaf raises no dialog, because the gender
            // rule applies only at the gender level.
            Assert.DoesNotContain("dialog", Host.Execute("item lvCategories 1") + Host.Execute("item lvCategories 1"));   // not the gender level
            Host.Stop();
        }

        [Fact]
        public async Task TrashAsksClearsAndOpensSearchTopLevel()
        {
            User u = await NewUser();
            await CheckOn(u.WebGuid, Soccer);
            await CheckOn(u.SearchingWebGuid, Male, Soccer);
            StartApp(help: false);
            Open("CategoriesActivity", u, 0, 0, "My Categories");
            var mine = Host.Top;
            // NavigationClear asks first. Cancel keeps the same screen and the user's Soccer.
            Assert.Contains("dialog \"Clear Categories\"", Host.Execute("tap NavigationClear"));
            Host.Execute("dialog Cancel");
            Assert.Same(mine, Host.Top);
            Assert.Equal(new[] { Soccer }, await Checked(BallSports, u.WebGuid));

            // OK clears only the user's own categories and removes My Categories from the stack.
            // It opens the search top level for the searching guid, which keeps its Soccer.
            Host.Execute("tap NavigationClear");
            Host.Execute("dialog OK");
            Assert.IsType<SearchingCategoriesActivity>(Host.Top);
            Assert.Equal((u.SearchingWebGuid.ToString(), 0, "Search For Categories"), (Extras.GetString("searchingWebGuid"), Extras.GetInt("parentId"), Host.Top.Title));
            Assert.DoesNotContain(mine, Host.Activities);
            Assert.Empty(await Until(() => Checked(BallSports, u.WebGuid), l => l.Count == 0));
            Assert.Equal(new[] { Soccer }, await Checked(BallSports, u.SearchingWebGuid));

            Host.Execute("item lvCategories 2");
            var genderLevel = Host.Top;
            int depth = Host.Activities.Count;
            // From the gender level, ibClearCategories clears the searching categories and
            // replaces that screen with a new search top level. The stack depth stays the same.
            Assert.Contains("dialog \"Clear Categories\"", Host.Execute("tap ibClearCategories"));
            Host.Execute("dialog OK");
            Assert.DoesNotContain(genderLevel, Host.Activities);
            Assert.Equal(depth, Host.Activities.Count);
            Assert.Equal((0, 0, "Search For Categories"), (Extras.GetInt("parentId"), Extras.GetInt("categoryType"), Host.Top.Title));
            Assert.Empty(await Until(() => Checked(BallSports, u.SearchingWebGuid), l => l.Count == 0));
            Assert.Empty(await Checked(Gender, u.SearchingWebGuid));
            Host.Stop();
        }

        [Fact]
        public async Task NavigationBarOpensEachScreen()
        {
            User u = await NewUser();
            StartApp(help: false);
            Open("CategoriesActivity", u, 0, 0, "My Categories", adFree: true);
            string me = u.WebGuid.ToString();

            // Each navigation button passes myWebGuid and adFree on. Back always returns to
            // CategoriesActivity.
            Host.Execute("tap matchesButton");
            Assert.IsType<MatchesActivity>(Host.Top);
            Assert.Equal((me, true), (Extras.GetString("myWebGuid"), Extras.GetBoolean("adFree", false)));
            Host.Execute("back");

            Host.Execute("tap myProfileButton");
            // My profile opens with an empty profile guid and the Mine profile type.
            Assert.IsType<ProspectActivity>(Host.Top);
            Assert.Equal((me, Guid.Empty.ToString(), (int)ProspectActivity.ProfileTypes.Mine),
                (Extras.GetString("myWebGuid"), Extras.GetString("profileWebGuid"), Extras.GetInt("profileType")));
            Host.Execute("back");

            Host.Execute("tap templatesButton");
            Assert.IsType<SearchingCategoriesActivity>(Host.Top);
            Assert.Equal((me, u.SearchingWebGuid.ToString(), 0, 0, "Search For Categories", true),
                (Extras.GetString("myWebGuid"), Extras.GetString("searchingWebGuid"), Extras.GetInt("categoryType"), Extras.GetInt("parentId"), Host.Top.Title, Extras.GetBoolean("adFree", false)));
            Host.Execute("back");

            Host.Execute("tap settingsButton");
            Assert.IsType<SettingsActivity>(Host.Top);
            Assert.Equal((me, true), (Extras.GetString("myWebGuid"), Extras.GetBoolean("adFree", false)));
            Host.Execute("back");
            Assert.IsType<CategoriesActivity>(Host.Top);
            // No button press may record a host error.
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task NetworkDownLeavesTheScreensUp()
        {
            User u = await NewUser();
            StartApp(help: false);
            NetworkDown(() =>
            {
                Open("CategoriesActivity", u, 0, 0, "My Categories");
                var mine = Host.Top;
                // Opening search needs the user read from the API. With no answer, My Categories
                // stays on top.
                Host.Execute("tap templatesButton");    // no user to search with
                Assert.Same(mine, Host.Top);
                Open("SearchingCategoriesActivity", u, 0, 0, "Search For Categories");   // no settings, no categories
                Host.Execute("type editTextAgeFrom 30");
                // The search screen still opens and takes typing, but its list stays empty, and no
                // error is recorded anywhere in the run.
                Assert.Empty(Names("lvCategories"));
            });
            Assert.Empty(Host.Errors);
            Host.Stop();
        }
    }
}
