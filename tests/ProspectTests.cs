/*
 * Drives the prospect screen in its three modes (profileType 0 for prospects, 1 for my profile, 2
 * for a match) and the device and Facebook photo swap screens, then checks both the screen and
 * what the web API stored. Asker creates a user searching for Chess and skips every prospect the
 * server already offers, so each test sees only the users it creates afterwards. Open builds the
 * start command, and Text, Img, Shown and Rows read the name block, image sizes, visibility and
 * category list. NewUser takes a photo count and category ids, and photo slots differ in width,
 * which is how the tests tell slots apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Albelio.Buddy.Droid.Phone.UI;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Albelio.Buddy.Stubs.WebApi;
using Android.Runtime;
using Android.Widget;
using SkiaSharp;
using Xunit;
using static Albelio.Buddy.Tests.AppHost;

namespace Albelio.Buddy.Tests
{
    /// <summary>The main screen (prospects, a match, my profile) and the device and Facebook photo swaps, driven on the host.</summary>
    [Collection("webapi")]
    public class ProspectTests
    {
        /// <summary>
        /// Category ids passed to NewUser and CheckOn; Rows shows the category names.
        /// </summary>
        const int Chess = 32, Go = 33, Coffee = 42;
        const string NoOneLeft = "There is no one left to show.";
        private static readonly HttpClient http = new HttpClient();

        /// <summary>A user searching for Chess, who has already skipped everyone the shared server would offer him.</summary>
        private static async Task<User> Asker()
        {
            // Me has Chess and Coffee, but CheckOn makes Chess the only searched category.
            User me = await NewUser("Me", 2, new[] { Chess, Coffee });
            await CheckOn(me.SearchingWebGuid, Chess);
            // PutMatch without YesNoValue leaves it unset, so the server moves on to the next
            // prospect; the loop ends when GetAMatch returns null.
            for (User u; (u = await WebAPIContacter.GetAMatch(me.WebGuid, me.SearchingWebGuid)) != null;)
                await WebAPIContacter.PutMatch(new Match { WebGuid = me.WebGuid, ProspectGuid = u.WebGuid });
            return me;
        }

        /// <summary>
        /// profile is left out in the modes that do not show a chosen profile; adFree=true is
        /// passed on every start.
        /// </summary>
        private static string Open(User me, int type, Guid profile = default) =>
            Host.Execute($"start ProspectActivity myWebGuid={me.WebGuid} profileWebGuid={profile} profileType={type} adFree=true");

        /// <summary>
        /// The name block holds "name, age", the city and the about text on three lines.
        /// </summary>
        private static string Text => Host.Find<TextView>("nameTextView").Text;
        private static string Img(string id) => Host.Find<ImageView>(id).Describe();
        private static bool Shown(string id) => Host.Find<Android.Views.View>(id).Visibility == Android.Views.ViewStates.Visible;
        /// <summary>
        /// Reads the category names straight from the adapter on the UI thread.
        /// </summary>
        private static List<string> Rows(string list) =>
            Host.OnUi(() => { var a = (BaseAdapter<string>)Host.Find<ListView>(list).Adapter; return Enumerable.Range(0, a.Count).Select(i => a[i]).ToList(); });

        [Fact]
        public async Task ProspectModeShowsEachProspectAndItsButtonsActThenNoOneIsLeft()
        {
            User me = await Asker();
            // Ann has five photos, Bob one and Cy none, all searching Chess.
            User ann = await NewUser("Ann", 5, new[] { Chess }), bob = await NewUser("Bob", 1, new[] { Chess, Coffee }), cy = await NewUser("Cy", 0, new[] { Chess });
            await NewUser("Gus", 1, new[] { Go });   // shares nothing searched for
            StartApp();
            Open(me, 0);
            Assert.Equal("Ann Lee, 30\nAustin, TX\nAbout Ann", Text);
            Assert.Equal(new[] { "Chess" }, Rows("listView"));
            // Slot widths grow by 10 px from 40, so each slot's photo can be told apart by width.
            Assert.Equal(new[] { "image 40x30", "image 50x30", "image 60x30", "image 70x30", "image 80x30" },
                new[] { "prospectImageView", "prospectImageView1", "prospectImageView2", "prospectImageView3", "prospectImageView4" }.Select(Img));
            // Tapping a slot swaps it with the main photo: slot 3 (70 px) becomes main and the old
            // main (40 px) goes to slot 1.
            Host.Execute("tap prospectImageView3");   // slot 3 becomes the main photo
            Assert.Equal(("image 70x30", "image 40x30"), (Img("prospectImageView"), Img("prospectImageView1")));

            Host.Execute("tap imageButtonSkip");
            Assert.StartsWith("Bob Lee", Text);
            Assert.Equal(new[] { "Chess", "Coffee" }, Rows("listView").OrderBy(s => s));
            // Bob has one photo, so the second slot is hidden.
            Assert.False(Shown("prospectImageView1"));
            Host.Execute("tap imageButtonReverse");   // the skipped one again
            Assert.StartsWith("Ann Lee", Text);
            Host.Execute("tap imageButtonBlock");
            Assert.StartsWith("Bob Lee", Text);
            Host.Execute("tap imageButtonAdd");
            Assert.StartsWith("Cy Lee", Text);
            Assert.Equal("image 64x64", Img("prospectImageView"));   // no photo: the placeholder
            Host.Execute("tap imageButtonNudge");
            // Nudging Cy ends the list; Ann, blocked earlier, is not offered again.
            Assert.StartsWith(NoOneLeft, Text);   // the blocked Ann is not offered again
            Host.Execute("tap imageButtonSkip");
            Host.Execute("tap imageButtonReverse");
            Assert.StartsWith(NoOneLeft, Text);

            // Row 0 is the most recent action: Cy (nudged), then Bob (added), then Ann (blocked).
            Assert.Equal(new[] { cy.WebGuid, bob.WebGuid, ann.WebGuid }, await Task.WhenAll(Enumerable.Range(0, 3).Select(r => WebAPIContacter.GetLastUserByRow(me.WebGuid, r))));
            Assert.Equal(1, await WebAPIContacter.GetNudge(cy.WebGuid));
            foreach (User u in new[] { ann, bob, cy })
                await WebAPIContacter.PutMatch(new Match { WebGuid = u.WebGuid, ProspectGuid = me.WebGuid, YesNoValue = true });
            // After all three answer yes, only Bob and Cy match; ordering by g == cy puts Bob
            // first, since false sorts before true.
            Assert.Equal(new[] { bob.WebGuid, cy.WebGuid }, (await WebAPIContacter.GetMatches(me.WebGuid)).Select(u => u.WebGuid).OrderBy(g => g == cy.WebGuid));
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task SwipeRightAddsSwipeLeftBlocksAndReportAsksFirst()
        {
            User me = await Asker();
            User ann = await NewUser("Ann", 1, new[] { Chess }), bob = await NewUser("Bob", 1, new[] { Chess });
            StartApp();
            Open(me, 0);
            // Cancel files nothing; only confirming the dialog stores a report and shows a toast.
            Assert.Contains("dialog \"Report\"", Host.Execute("tap buttonReport"));
            Host.Execute("dialog Cancel");
            Assert.Equal(0, Store.ReportCount(ann.WebGuid));
            Host.Execute("tap buttonReport");
            Assert.Contains("toast", Host.Execute("dialog Report"));
            Assert.Equal(1, Store.ReportCount(ann.WebGuid));

            // Swipe right adds Ann and shows Bob; swipe left blocks Bob.
            Host.Execute("swipe right");
            Assert.StartsWith("Bob Lee", Text);
            Host.Execute("swipe left");
            Assert.StartsWith(NoOneLeft, Text);
            await WebAPIContacter.PutMatch(new Match { WebGuid = ann.WebGuid, ProspectGuid = me.WebGuid, YesNoValue = true });
            await WebAPIContacter.PutMatch(new Match { WebGuid = bob.WebGuid, ProspectGuid = me.WebGuid, YesNoValue = true });
            // Once both answer yes only Ann matches, and Bob, acted on last, is in row 0.
            Assert.Equal(new[] { ann.WebGuid }, (await WebAPIContacter.GetMatches(me.WebGuid)).Select(u => u.WebGuid));
            Assert.Equal(bob.WebGuid, await WebAPIContacter.GetLastUserByRow(me.WebGuid, 0));
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task NoOneLeftAsksAgainWhenTheSearchChangedOnTheWayBack()
        {
            User me = await Asker();
            // Gia searches only Go, so the current search for Chess offers no one.
            await NewUser("Gia", 1, new[] { Go });
            StartApp();
            Open(me, 0);
            Assert.StartsWith(NoOneLeft, Text);
            // Opens the templates, goes to Games, then Board Games, and ticks Go; three backs
            // return to the prospect screen.
            Host.Execute("tap templatesButton");
            Host.Execute("item lvCategories 1");   // Games
            Host.Execute("item lvCategories 0");   // Board Games
            Host.Execute("tap lvCategories 1 categoryItemCheckBox");   // Go
            for (int i = 0; i < 3; i++) Host.Execute("back");
            // On return the changed search is asked again, so Gia is offered instead of the
            // no-one-left text.
            Assert.DoesNotContain(NoOneLeft, Text);
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task MatchModeShowsTheMatchWithItsTipAndItsActionsCloseIt()
        {
            User me = await NewUser("Me", 1, new[] { Chess }), ann = await NewUser("Ann", 2, new[] { Chess }), bob = await NewUser("Bob", 1);
            // Writes a yes in both directions for each pair, so Ann and Bob are both matches of
            // Me.
            foreach (var (a, b) in new[] { (me, ann), (ann, me), (me, bob), (bob, me) })
                await WebAPIContacter.PutMatch(new Match { WebGuid = a.WebGuid, ProspectGuid = b.WebGuid, YesNoValue = true });
            StartApp(help: true);
            Assert.Contains("dialog \"Match Profile\"", Open(me, 2, ann.WebGuid));
            Host.Execute("dialog OK");
            Assert.Equal(("Ann Lee, 30\nAustin, TX\nAbout Ann", "image 50x30"), (Text, Img("prospectImageView1")));
            Assert.Equal(new[] { "Chess" }, Rows("listView"));
            // In match mode Add and Reverse are hidden, while Skip, Block and Nudge stay.
            Assert.Equal((false, false, true, true, true), (Shown("imageButtonAdd"), Shown("imageButtonReverse"), Shown("imageButtonSkip"), Shown("imageButtonBlock"), Shown("imageButtonNudge")));
            // The first swipe left only shows its tip; the second blocks Ann and closes back to
            // LoginActivity.
            Assert.Contains("Swipe left: Block", Host.Execute("swipe left"));
            Host.Execute("dialog OK");
            Assert.Contains("← LoginActivity", Host.Execute("swipe left"));

            Open(me, 2, bob.WebGuid);
            Assert.Contains("dialog \"Nudge\"", Host.Execute("tap imageButtonNudge"));
            Host.Execute("dialog OK");
            Assert.Contains("← LoginActivity", Host.Execute("tap imageButtonNudge"));
            // Blocking removed Ann, while Bob stays matched and has been nudged once.
            Assert.Equal(new[] { bob.WebGuid }, (await WebAPIContacter.GetMatches(me.WebGuid)).Select(u => u.WebGuid));
            Assert.Equal(1, await WebAPIContacter.GetNudge(bob.WebGuid));
            Host.Stop();
        }

        [Fact]
        public async Task MineModeShowsMyProfileAndTheMainPhotoOpensTheSwapForItsSlot()
        {
            User me = await NewUser("Me", 3, new[] { Chess, Coffee });
            StartApp(help: true);
            Assert.Contains("dialog \"My Profile\"", Open(me, 1));
            Host.Execute("dialog OK");
            Assert.Equal("Me Lee, 30\nAustin, TX\nAbout Me", Text);
            Assert.Equal(new[] { "Chess", "Coffee" }, Rows("listView").OrderBy(s => s));
            // My own profile hides the bottom toolbar, Report and Reverse, and a swipe left does
            // nothing.
            Assert.False(Shown("linearLayoutBottomToolBar") || Shown("buttonReport") || Shown("imageButtonReverse"));
            Assert.DoesNotContain("dialog", Host.Execute("swipe left"));

            // Slot 2 (60 px) is made the main photo first, so the swap screen opens for
            // photoNumber 2 and shows that image.
            Host.Execute("tap prospectImageView2");
            Assert.Contains("→ PhotoActivity", Host.Execute("tap prospectImageView"));
            var extras = Host.Top.Intent.Extras;
            Assert.Equal((me.WebGuid.ToString(), 2, true), (extras.GetString("myWebGuid"), extras.GetInt("photoNumber"), extras.GetBoolean("adFree")));
            Assert.Equal("image 60x30", Img("ImagePhotoViewScreen"));
            Host.Stop();
        }

        [Fact]
        public async Task DevicePhotoSwapCancelChangesNothingAndOkUploadsTheSlotWithItsIcon()
        {
            User me = await NewUser("Me", 2);
            string dir = AppHost.NewDataDir(), photo = Path.Combine(dir, "photo.jpg"), picked = Path.Combine(dir, "picked.jpg");
            // The current photo and the 96 by 72 picked image are written to a fresh directory.
            File.WriteAllBytes(photo, Jpeg(40));
            File.WriteAllBytes(picked, Jpeg(96, 72));
            StartApp(help: true);
            Host.Execute($"start PhotoActivity myWebGuid={me.WebGuid} photoNumber=0 bitmapData=@{photo} adFree=true");
            // The first tap shows the tip, the second waits for a gallery result, and cancelling
            // returns without a dialog.
            Assert.Contains("dialog \"Device Photos\"", Host.Execute("tap GalleryButton"));
            Host.Execute("dialog OK");
            Assert.Contains("waiting for a result", Host.Execute("tap GalleryButton"));
            Host.Execute("cancel");
            Host.Execute("tap GalleryButton");
            // Picking asks before uploading; Cancel leaves the server's first photo unchanged.
            Assert.Contains("dialog \"Update Photo\"", Host.Execute("pick " + picked));
            Host.Execute("dialog Cancel");
            Assert.Equal(me.Photos[0], (await WebAPIContacter.GetAUser(me.WebGuid, me.WebGuid)).Photos[0]);

            Host.Execute("tap GalleryButton");
            Host.Execute("pick " + picked);
            // OK uploads to slot 0 and returns to the profile: the main photo is the picked one,
            // and slot 1 keeps its 50 px photo.
            Assert.Contains("→ ProspectActivity", Host.Execute("dialog OK"));
            Assert.Equal(("image 96x72", "image 50x30"), (Img("prospectImageView"), Img("prospectImageView1")));
            User after = await WebAPIContacter.GetAUser(me.WebGuid, me.WebGuid);
            Assert.NotEqual(me.PhotoIconUrl, after.PhotoIconUrl);
            // The icon is stored under a new URL and decodes to 16 by 12.
            using (var icon = SKBitmap.Decode(await http.GetByteArrayAsync(after.PhotoIconUrl)))
                Assert.Equal((16, 12), (icon.Width, icon.Height));   // a sixth of the picked photo
            Host.Stop();
        }

        [Fact]
        public async Task FacebookPhotoSwapListsTheProfileAlbumOnceAndPostsTheChosenPicture()
        {
            User me = await NewUser("Me", 1), source = await NewUser("Src", 5);
            var p = source.Photos;
            // Each picture entry is square and points its source at one of Src's photos, so the
            // chosen photo can be traced back by slot.
            object Pic(int w, int slot) => new { width = w, height = w, source = p[slot] };
            // Graph responses keyed by path: only albums of type profile are read, the cover album
            // is left out, and a9's photos have no response.
            var facebook = new Dictionary<string, object>
            {
                ["me"] = new { id = "7001" },
                ["7001/albums"] = new { data = new object[] { new { id = "c1", name = "Cover Photos", type = "cover" }, new { id = "a1", name = "Profile Pictures", type = "profile" },
                    new { id = "a9", name = "Profile Pictures", type = "profile" } } },   // its photos fail to load
                ["a1/photos"] = new { data = new object[] { new { images = new[] { Pic(960, 0) } },   // none under 600 px: not listed
                    new { images = new[] { Pic(960, 0), Pic(480, 1), Pic(130, 2) } }, new { images = new[] { Pic(720, 3), Pic(320, 4) } } } },
                ["c1/photos"] = new { data = new object[] { new { images = new[] { Pic(100, 0) } } } },
            };
            StartApp(standIn: new { facebook });
            string bitmap = Path.Combine(AppHost.NewDataDir(), "photo.jpg");
            File.WriteAllBytes(bitmap, Jpeg(40));
            Host.Execute($"start PhotoActivity myWebGuid={me.WebGuid} photoNumber=0 bitmapData=@{bitmap} adFree=true");
            // Both visits must list the same two pictures; the first returns to the photo screen
            // before the second.
            for (int visit = 0; visit < 2; visit++)   // the second visit opens the session from its cached token
            {
                Assert.Contains("→ UpdatePhotoActivity", Host.Execute("tap FacebookButton"));
                var grid = Host.Find<GridView>("gridview");
                Assert.Equal(2, Host.OnUi(() => grid.Adapter.Count));
                if (visit == 0) Host.Execute("back");
            }
            // With the network down, choosing and confirming leaves the grid on screen.
            Assert.DoesNotContain("→", NetworkDown("item gridview 1", "dialog OK"));   // the grid stays
            // Item 1 is the entry offering 720 and 320 px; its listed image is p[4], which becomes
            // both the first photo and the icon.
            Assert.Contains("dialog \"Update Photo\"", Host.Execute("item gridview 1"));
            Assert.Contains("→ ProspectActivity", Host.Execute("dialog OK"));
            Assert.Equal("image 80x30", Img("prospectImageView"));
            User after = await WebAPIContacter.GetAUser(me.WebGuid, me.WebGuid);
            Assert.Equal((p[4], p[4]), (after.Photos[0], after.PhotoIconUrl));
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task EachTipShowsOnceInsteadOfActingThenTheButtonActs()
        {
            User me = await Asker();
            await NewUser("Ann", 1, new[] { Chess }); await NewUser("Bob", 1, new[] { Chess }); await NewUser("Cy", 1, new[] { Chess });
            StartApp(help: true);
            Assert.Contains("dialog \"Prospects\"", Open(me, 0));
            Host.Execute("dialog OK");
            // Each command first shows its tip, matched on its first 30 characters, without
            // acting; repeating it then acts, moving to the next prospect or asking to report Cy.
            foreach (var (command, tip, next) in new[] { ("tap imageButtonSkip", Tutorial.Skip_MESSAGE, "Bob"), ("swipe right", Tutorial.SwipeRightAdd_MESSAGE, "Cy"),
                ("tap buttonReport", Tutorial.Report_MESSAGE, null) })
            {
                string before = Text;
                Assert.Contains(tip.Substring(0, 30), Host.Execute(command));
                Host.Execute("dialog OK");
                Assert.Equal(before, Text);
                string acted = Host.Execute(command);
                Assert.DoesNotContain(tip.Substring(0, 30), acted);
                if (next != null) Assert.StartsWith(next + " Lee", Text);
                else Assert.Contains("Report Cy to the moderators?", acted);
            }
            // Cancels the report question the last command opened.
            Host.Execute("dialog Cancel");
            Assert.True(TutorialHelper.CurrentTutorial.Skip && TutorialHelper.CurrentTutorial.SwipeRightAdd);
            // The tutorial flags are kept, so reopening the screen shows no Prospects tip.
            Assert.DoesNotContain("dialog \"Prospects\"", Open(me, 0));
            Host.Stop();
        }
    }
}
