/*
 * Drives the matches list, the chat, the friends map, the tabbed map and the list image loaders
 * through the host's text commands, and checks both what is drawn and what the web API stored.
 * OpenMatches builds the common setup of three users, two mutual matches and a two-message
 * conversation, then opens Max's list and waits in Reloaded until the adapter, built off the UI
 * thread, has its rows. Row, Rows, Shown and Icon reach private adapter and list state by
 * reflection, so icon assertions compare the exact bitmap instances the adapter set. Each test
 * ends with Host.Stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Albelio.Buddy.Droid.Phone.UI;
using Albelio.Buddy.Droid.Phone.UI.Async;
using Albelio.Buddy.Droid.Phone.UI.Matches;
using Albelio.Buddy.Droid.Phone.UI.Messages;
using Albelio.Buddy.Droid.Phone.UI.Prospect;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xunit;
using static Albelio.Buddy.Tests.AppHost;
using static Albelio.Buddy.Tests.WebApiFixture;

namespace Albelio.Buddy.Tests
{
    /// <summary>Matches list, chat, the geo-enabled friends map, the tabbed map and the list image loaders, on the host stand-in.</summary>
    [Collection("webapi")]
    public class MatchesTests
    {
        /// <summary>
        /// The tabbed map reads this user's stored position and its queue button opens this
        /// profile, so the tabbed test stores a position under it before opening the screen.
        /// </summary>
        private const string FixedGuid = "B75E44E5-B626-4734-A2CA-0B43BF25BF65";

        /// <summary>
        /// Writes a yes in both directions, which is what makes each user appear in the other's
        /// GetMatches list.
        /// </summary>
        private static async Task Match(User a, User b)
        {
            await WebAPIContacter.PutMatch(new Match { WebGuid = a.WebGuid, ProspectGuid = b.WebGuid, YesNoValue = true });
            await WebAPIContacter.PutMatch(new Match { WebGuid = b.WebGuid, ProspectGuid = a.WebGuid, YesNoValue = true });
        }

        /// <summary>Max matches Amy (two photos, a 20 px icon), then Zoe (one, a 10 px icon); Amy wrote "Hi Max", Max answered. Opens Max's matches list; answers what the start showed.</summary>
        private static async Task<(User Me, User Amy, User Zoe, string Shown)> OpenMatches(bool help = false, string dataDir = null)
        {
            // The second argument is the photo count; Max has none, so only the matches' icons
            // appear in the list rows.
            User me = await NewUser("Max", 0), amy = await NewUser("Amy", 2), zoe = await NewUser("Zoe", 1);
            await Match(me, amy);
            await Match(me, zoe);   // the server answers the newest first: Zoe, Amy
            // Amy's message stays unread until Max opens the chat, which is what turns row 0's
            // chat icon red; Max's reply becomes the second conversation row in the chat test.
            await WebAPIContacter.PostMessage(new Message { From = amy.WebGuid, To = me.WebGuid, Text = "Hi Max" });
            await WebAPIContacter.PostMessage(new Message { From = me.WebGuid, To = amy.WebGuid, Text = "Hello Amy" });
            // help switches the tutorial dialogs on, and dataDir lets a later AppHost.Start reuse
            // the tutorial state saved there.
            StartApp(help, dataDir);
            // The start output is kept because the first tutorial dialog only shows up in it.
            string shown = Host.Execute("start MatchesActivity myWebGuid=" + me.WebGuid);
            // With null, any adapter at all ends the wait.
            await Reloaded(null);
            return (me, amy, zoe, shown);
        }

        /// <summary>
        /// Read on the UI thread because the adapter is swapped in there.
        /// </summary>
        private static IListAdapter Adapter() => Host.OnUi(() => Host.Find<ListView>("listView").Adapter);

        /// <summary>Waits for the list to get another adapter than shown (it is made off the UI thread), and for its rows.</summary>
        private static async Task Reloaded(IListAdapter shown)
        {
            // Until keeps calling the first function until the predicate holds; the check is by
            // reference, so any newly built adapter ends the wait, even one with the same rows.
            await Until(() => Task.FromResult(Adapter()), a => a != shown);
            // Lets queued UI work run so the new adapter's rows exist before callers index them.
            Host.Execute("wait 0");
        }

        /// <summary>
        /// Reads the list's private Rows property by reflection, giving the row views the list
        /// holds; callers index these by row position.
        /// </summary>
        private static List<View> Rows(string list) => Host.OnUi(() =>
            ((IReadOnlyList<View>)typeof(AdapterView<IListAdapter>).GetProperty("Rows", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(Host.Find<ListView>(list))).ToList());

        /// <summary>
        /// The row's Tag holds the adapter's ViewHolder, which exposes the chat and geo image
        /// views.
        /// </summary>
        private static ViewHolder Row(int i) => (ViewHolder)Rows("listView")[i].Tag;
        /// <summary>
        /// Casts to BitmapDrawable, so a view showing any other drawable throws here instead of
        /// returning.
        /// </summary>
        private static Bitmap Shown(ImageView v) => Host.OnUi(() => ((BitmapDrawable)v.Drawable).Bitmap);

        /// <summary>The adapter's tinted icon of that name (the art is a blank placeholder, so the tint shows only as which bitmap is set).</summary>
        private static Bitmap Icon(string name) => Host.OnUi(() => (Bitmap)typeof(MatchesAdapter)
            .GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Host.Find<ListView>("listView").Adapter));

        /// <summary>
        /// After checking the opened screen and its guid extra, goes back and confirms the matches
        /// list is on top again, so the next step in a test starts from the list.
        /// </summary>
        private static void AssertOpened(Type screen, string extra, Guid guid)
        {
            Assert.IsType(screen, Host.Top);
            Assert.Equal(guid.ToString(), Host.Top.Intent.GetStringExtra(extra));
            if (screen == typeof(ProspectActivity))
                Assert.Equal((int)ProspectActivity.ProfileTypes.Match, Host.Top.Intent.GetIntExtra("profileType", -1));
            Host.Execute("back");
            Assert.IsType<MatchesActivity>(Host.Top);
        }

        [Fact]
        public async Task MatchesListSortedWithPhotosAndChatStateOpensProfilesAndChatsAndReloadsOnResume()
        {
            var (me, amy, zoe, _) = await OpenMatches();
            string screen = Host.Screen();
            // Amy is row 0 although the server answers Zoe first, so the list applies its own
            // order rather than the server's.
            Assert.Contains("row 0: ImageView matches_list_item_iv_photo image 20x20 | TextView matches_list_item_tv_name \"Amy Lee\"", screen);
            Assert.Contains("row 1: ImageView matches_list_item_iv_photo image 10x10 | TextView matches_list_item_tv_name \"Zoe Lee\"", screen);
            Assert.Same(Icon("chatBitmapRed"), Shown(Row(0).ChatImageView));     // Amy wrote: new messages
            Assert.Same(Icon("chatBitmapWhite"), Shown(Row(1).ChatImageView));
            // Nobody shares a location yet, so both rows show the white geo icon.
            Assert.All(new[] { 0, 1 }, i => Assert.Same(Icon("geoBitmapWhite"), Shown(Row(i).GeoEnableImageView)));

            // The photo and profile icons open the profile, while a plain row tap and the chat
            // icon open the chat; each check returns to the list afterwards.
            Host.Execute("tap listView 1 matches_list_item_iv_photo");
            AssertOpened(typeof(ProspectActivity), "profileWebGuid", zoe.WebGuid);
            Host.Execute("tap listView 0 matches_list_item_iv_user_profile");
            AssertOpened(typeof(ProspectActivity), "profileWebGuid", amy.WebGuid);
            Host.Execute("item listView 1");
            AssertOpened(typeof(MessagesActivity), "prospectWebGuid", zoe.WebGuid);
            Host.Execute("tap listView 0 matches_list_item_iv_chat");
            // Checked before AssertOpened goes back: the chat gets my guid and shows Amy's
            // message, which marks it read.
            Assert.Equal(me.WebGuid.ToString(), Host.Top.Intent.GetStringExtra("myWebGuid"));
            Assert.Contains("MessageContent \"Hi Max\"", Host.Screen());
            AssertOpened(typeof(MessagesActivity), "prospectWebGuid", amy.WebGuid);

            // Polled because the list reloads asynchronously on resume; once the chat has read
            // Amy's message, row 0 switches to the white chat icon.
            Assert.True(await Until(() => Task.FromResult(Icon("chatBitmapWhite") == Shown(Row(0).ChatImageView)), read => read));   // reloaded on resume: read now
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task HelpTipsOnTheMatchesListChainOnceAndAreKeptInTheTutorialFile()
        {
            // A fresh data directory keeps this test's tutorial file apart from other runs.
            string dataDir = AppHost.NewDataDir();
            var (me, _, _, shown) = await OpenMatches(help: true, dataDir: dataDir);
            // The three tips chain: each OK opens the next one, and after the third no dialog
            // remains.
            Assert.Contains("dialog \"Matches\"", shown);
            Assert.Contains("dialog \"Geo Enable\"", Host.Execute("dialog OK"));
            Assert.Contains("dialog \"Chat\"", Host.Execute("dialog OK"));
            Host.Execute("dialog OK");
            Assert.Null(Host.OpenDialog);
            Assert.True(TutorialHelper.CurrentTutorial.MatchesUI && TutorialHelper.CurrentTutorial.MatchesGeoEnable && TutorialHelper.CurrentTutorial.MatchesChat);

            // Restarting on the same data directory reads the saved tutorial flags, so opening the
            // list again shows no tip.
            AppHost.Start(dataDir);
            Assert.DoesNotContain("dialog", Host.Execute("start MatchesActivity myWebGuid=" + me.WebGuid));
            Assert.Null(Host.OpenDialog);
            Host.Stop();
        }

        [Fact]
        public async Task GeoIconTogglesAtOnceAndTheSharingIsSentToTheServer()
        {
            var (me, amy, _, _) = await OpenMatches();
            // Gives Max a stored position before he turns on sharing.
            WebAPIContacter.PutGps(new Gps { WebGuid = me.WebGuid, Latitude = 30.27, Longitude = -97.74 });
            // The icon turns green right after the tap, and only on the tapped row, before the
            // server has answered.
            Host.Execute("tap listView 0 matches_list_item_iv_geo_enable");
            Assert.Same(Icon("geoBitmapGreen"), Shown(Row(0).GeoEnableImageView));
            Assert.Same(Icon("geoBitmapWhite"), Shown(Row(1).GeoEnableImageView));
            // Polls until the server records Amy's entry as shared; sorted by first name, Amy
            // reads true and Zoe false.
            var matches = await Until(() => WebAPIContacter.GetMatches(me.WebGuid), l => l.Single(u => u.WebGuid == amy.WebGuid).AllowGps);
            Assert.Equal(new[] { true, false }, matches.OrderBy(u => u.FirstName).Select(u => u.AllowGps));
            // GetAllowGps for Amy lists who shares with her, which is only Max.
            Assert.Equal("Max", (await Until(() => WebAPIContacter.GetAllowGps(amy.WebGuid), l => l.Count == 1)).Single().FirstName);

            // Kept so Reloaded waits for the adapter built after returning from the chat.
            var shown = Adapter();
            Host.Execute("item listView 0");   // away and back: the list reloads from the server
            Host.Execute("back");
            await Reloaded(shown);
            Assert.Same(Icon("geoBitmapGreen"), Shown(Row(0).GeoEnableImageView));
            // A second tap turns sharing off both on screen and, after polling, on the server.
            Host.Execute("tap listView 0 matches_list_item_iv_geo_enable");
            Assert.Same(Icon("geoBitmapWhite"), Shown(Row(0).GeoEnableImageView));
            Assert.Empty(await Until(() => WebAPIContacter.GetAllowGps(amy.WebGuid), l => l.Count == 0));
            // Only Host.Errors is checked afterwards: a toggle that cannot reach the server must
            // not surface as an error.
            NetworkDown("tap listView 0 matches_list_item_iv_geo_enable");   // the toggle is not sent
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task ChatShowsTheConversationOnBothSidesSendsAndDeletesAfterAsking()
        {
            var (me, amy, _, _) = await OpenMatches();
            Host.Execute("tap listView 0 matches_list_item_iv_chat");
            Assert.Contains("row 0: TextView MessageContent \"Hi Max\"", Host.Screen());
            Assert.Contains("row 1: TextView MessageContent \"Hello Amy\"", Host.Screen());
            // For each conversation row, takes the single RelativeLayout rule of its first child;
            // the received message sits left and the sent one right.
            var sides = Rows("conversationListView").Select(r => ((RelativeLayout.LayoutParams)((ViewGroup)r).GetChildAt(0).LayoutParameters).Rules.Keys.Single()).ToList();
            Assert.Equal(new[] { LayoutRules.AlignParentLeft, LayoutRules.AlignParentRight }, sides);

            // Sending appends the row at once and clears the edit box, then the server gets it as
            // the third message, sent by me.
            Host.Execute("type messageEditText See you");
            Host.Execute("tap sendButton");
            string screen = Host.Screen();
            Assert.Contains("row 2: TextView MessageContent \"See you\"", screen);
            Assert.Contains("EditText messageEditText \"\"", screen);
            var talk = await Until(() => WebAPIContacter.GetMessages(amy.WebGuid, me.WebGuid), l => l.Count == 3);
            Assert.Equal(("See you", me.WebGuid), (talk[2].Text, talk[2].From));

            // Delete asks first: Cancel keeps all three rows, OK clears the list and the server
            // conversation, which reads the same with the two guids swapped.
            Assert.Contains("dialog \"Delete Conversation\"", Host.Execute("tap deleteButton"));
            Host.Execute("dialog Cancel");
            Assert.Contains("conversationListView 3 rows", Host.Screen());
            Host.Execute("tap deleteButton");
            Host.Execute("dialog OK");
            Assert.Contains("conversationListView 0 rows", Host.Screen());
            Assert.Empty(await Until(() => WebAPIContacter.GetMessages(me.WebGuid, amy.WebGuid), l => l.Count == 0));
            Host.Stop();
        }

        [Fact]
        public async Task ChatPollShowsWhatTheOtherSidePostedAndStopsWhilePaused()
        {
            var (me, _, zoe, _) = await OpenMatches();
            Host.Execute("tap listView 1 matches_list_item_iv_chat");
            // Zoe's conversation starts empty, so any row that appears came from polling.
            Assert.Contains("conversationListView 0 rows", Host.Screen());
            await WebAPIContacter.PostMessage(new Message { From = zoe.WebGuid, To = me.WebGuid, Text = "ping" });
            Assert.Contains("MessageContent \"ping\"", await Until(() => Task.FromResult(Host.Screen()), s => s.Contains("\"ping\"")));

            Host.Execute("tap matchesButton");   // the chat pauses under the matches list
            Assert.IsType<MatchesActivity>(Host.Top);
            await WebAPIContacter.PostMessage(new Message { From = zoe.WebGuid, To = me.WebGuid, Text = "pong" });
            // Lets 2500 ms pass while the chat is paused; the server still flagging new messages
            // shows that no poll fetched "pong".
            Host.Execute("wait 2500");
            Assert.True((await WebAPIContacter.GetMatches(me.WebGuid)).Single(u => u.WebGuid == zoe.WebGuid).NewMessages);   // no poll read it

            Host.Execute("back");
            // On resume the chat refreshes once, so "pong" follows "ping" as row 1.
            Assert.Contains("row 1: TextView MessageContent \"pong\"", Host.Screen());   // resumed: refreshed once
            await WebAPIContacter.PostMessage(new Message { From = zoe.WebGuid, To = me.WebGuid, Text = "again" });
            Assert.Contains("\"again\"", await Until(() => Task.FromResult(Host.Screen()), s => s.Contains("\"again\"")));   // and polls again
            Host.Stop();
        }

        [Fact]
        public async Task ChatSaysWhenASendBeforeTheFirstLoadCannotReachTheServer()
        {
            await OpenMatches();
            // All three commands run with the network down, so the chat's first load fails too;
            // the send then reports through a toast instead of an error.
            NetworkDown("tap listView 0 matches_list_item_iv_chat", "type messageEditText Hi", "tap sendButton");
            Assert.Contains("Message not sent.", Host.Toasts);
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task GeoEnabledFriendsMapShowsEachSharingFriendThenMeWithTheCameraOnMe()
        {
            User me = await NewUser("Max"), amy = await NewUser("Amy"), zoe = await NewUser("Zoe");
            WebAPIContacter.PutGps(new Gps { WebGuid = me.WebGuid, Latitude = 30.5, Longitude = -97.5 });
            WebAPIContacter.PutGps(new Gps { WebGuid = amy.WebGuid, Latitude = 30.27, Longitude = -97.74 });
            WebAPIContacter.PutGps(new Gps { WebGuid = zoe.WebGuid, Latitude = 31, Longitude = -98 });
            WebAPIContacter.PutMatchAllowGps(new Match { WebGuid = amy.WebGuid, ProspectGuid = me.WebGuid, AllowGps = true });
            // Zoe shares only with Amy, so she must not appear on Max's map.
            WebAPIContacter.PutMatchAllowGps(new Match { WebGuid = zoe.WebGuid, ProspectGuid = amy.WebGuid, AllowGps = true });   // shares with someone else
            // Waits until the server shows the share and Max's position before opening the map.
            await Until(() => WebAPIContacter.GetAllowGps(me.WebGuid), l => l.Count == 1);
            await Until(() => WebAPIContacter.GetGps(me.WebGuid), g => g != null);

            StartApp();
            // A user with no stored position must open the map without errors.
            Host.Execute("start AllowGpsActivity myWebGuid=" + Guid.NewGuid());   // no position stored
            Assert.Empty(Host.Errors);
            Host.Execute("back");
            Host.Execute("start AllowGpsActivity myWebGuid=" + me.WebGuid);
            string screen = Host.Screen();
            Assert.Contains("TextView title \"Allowed Gps\"", screen);
            // Each sharing friend gets a marker, then my own marker follows, and the camera
            // centres on my position.
            Assert.Contains("MapView camera lat/lng: (30.5,-97.5) zoom=18 tilt=0 bearing=155; 2 markers: \"Amy\" lat/lng: (30.27,-97.74), \"My Friendit Location\" lat/lng: (30.5,-97.5) [info window]", screen);
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task TabbedMapCentresOnTheFixedUsersGpsWithSizedButtonsAndQueueOpensThatProfile()
        {
            StartApp();
            // With the network down the tabbed screen must still open without errors.
            NetworkDown("start TabbedActivity");
            Assert.Empty(Host.Errors);
            Host.Execute("back");
            WebAPIContacter.PutGps(new Gps { WebGuid = Guid.Parse(FixedGuid), Latitude = 50.38, Longitude = 2.77 });
            await Until(() => WebAPIContacter.GetGps(Guid.Parse(FixedGuid)), g => g != null);
            Host.Execute("start TabbedActivity");
            string screen = Host.Screen();
            Assert.Contains("AdView banner", screen);
            Assert.Contains("MapView camera lat/lng: (50.38,2.77) zoom=18 tilt=0 bearing=155; 1 marker: \"Vimy Ridge\" lat/lng: (50.38,2.77)", screen);
            string[] buttons = { "btnBack", "btnQueue", "btnSettings", "btnCommission", "btnPayfare", "btnCurrentFarePayout", "btnMessages", "btnMore" };
            Assert.All(buttons, b => Assert.Contains("ImageButton " + b + " image 60x60", screen));   // 720 px / 6 slots, half a slot each
            // The layout parameters carry the same 60 by 60 size, not just the drawn images.
            Assert.All(buttons, b => Assert.Equal((60, 60), Host.OnUi(() => (Host.Find<ImageButton>(b).LayoutParameters.Width, Host.Find<ImageButton>(b).LayoutParameters.Height))));

            // The queue button opens the fixed user's profile in the Mine profile mode.
            Host.Execute("tap btnQueue");
            Assert.IsType<ProspectActivity>(Host.Top);
            Assert.Equal(FixedGuid, Host.Top.Intent.GetStringExtra("profileWebGuid"));
            Assert.Equal((int)ProspectActivity.ProfileTypes.Mine, Host.Top.Intent.GetIntExtra("profileType", -1));
            Assert.Empty(Host.Errors);
            Host.Stop();
        }

        [Fact]
        public async Task UrlLoaderShowsThePlaceholderFirstAndTheNewestRequestForAViewWins()
        {
            User amy = await NewUser("Amy", 2), zoe = await NewUser("Zoe", 1);
            StartApp();
            // Each LoadBitmap call names a cache slot by its last argument; a finished download is
            // stored in that slot.
            var cache = new Bitmap[2];
            Bitmap placeholder = Bitmap.CreateBitmap(64, 64, Bitmap.Config.Argb8888);
            // Read on the UI thread in the same turn: a download can finish before the test thread looks.
            (ImageView view, Bitmap first) = Host.OnUi(() =>
            {
                var v = new ImageView(Host.Top);
                // Both requests target the same view, so Zoe's supersedes Amy's.
                BitmapWorkerTaskUrlConcurrency.LoadBitmap(amy.PhotoIconUrl, v, placeholder, cache, 0);
                BitmapWorkerTaskUrlConcurrency.LoadBitmap(zoe.PhotoIconUrl, v, placeholder, cache, 1);
                return (v, Shown(v));
            });
            Assert.Same(placeholder, first);
            Bitmap shown = await Until(() => Task.FromResult(Shown(view)), b => b != placeholder);
            Assert.Equal((10, 10), (shown.Width, shown.Height));   // Zoe's icon, not Amy's (20 px)
            // Amy's superseded request leaves its cache slot empty.
            Assert.Null(cache[0]);
            Assert.Same(shown, cache[1]);
            // A malformed, missing or not found address leaves the placeholder.
            var views = Host.OnUi(() => new[] { "no address", null, amy.PhotoIconUrl.Replace("icon", "none") }.Select(u =>
            {
                var v = new ImageView(Host.Top);
                BitmapWorkerTaskUrlConcurrency.LoadBitmap(u, v, placeholder);
                return v;
            }).ToList());
            // Lets the three failed loads finish before their views are checked.
            Host.Execute("wait 0");
            Assert.All(views, v => Assert.Same(placeholder, Shown(v)));
            // A resource request replaces one for the same view whose task has not run yet.
            Assert.True(Host.OnUi(() =>
            {
                var v = new ImageView(Host.Top);
                // An AsyncDrawable carrying a task that has not run marks the view as busy; the
                // new resource request for that view must cancel it.
                var waiting = new BitmapWorkerTaskResourceConcurrency(v);
                v.SetImageDrawable(new AsyncDrawable(v.Resources, placeholder, waiting));
                BitmapWorkerTaskResourceConcurrency.LoadBitmap(Albelio.Buddy.Droid.Phone.Resource.Drawable.Icon, v, placeholder);
                return waiting.IsCancelled;
            }));
            Assert.Empty(Host.Errors);
            Host.Stop();
        }
    }
}
