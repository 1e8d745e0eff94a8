/*
 * Runs the business layer's WebAPIContacter calls against the Web API server, the same way the app
 * makes them, and checks Common's account rules separately. Each BusinessTests test makes its own
 * accounts through NewEmail or NewUser, so tests in the shared "webapi" collection never touch
 * each other's data. Some calls are not awaited: DeleteCategories, DeleteMessage, PutGps,
 * PutMatchAllowGps and the settings puts. Their results are read back through Until with the
 * condition the write should produce. CommonRulesTests call Common directly and use no server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Regex = System.Text.RegularExpressions.Regex;
using System.Threading.Tasks;
using Albelio.Buddy.Portables.Business;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Albelio.Buddy.Stubs.WebApi;
using Xunit;
using static Albelio.Buddy.Tests.AppHost;
using static Albelio.Buddy.Tests.WebApiFixture;

namespace Albelio.Buddy.Tests
{
    /// <summary>The business layer's Web API jobs, called as the app calls them, against the stand-in.</summary>
    [Collection("webapi")]
    public class BusinessTests
    {
        /// <summary>
        /// One client is shared by every test. It follows the confirmation link from the mail
        /// outbox and downloads the photo and icon URLs the API returns, so stored bytes can be
        /// compared with what was sent.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();

        /// <summary>
        /// The GUID in the local part gives each call an address no earlier test or run has used,
        /// so LoginWithFriendit always takes the new-account path.
        /// </summary>
        private static string NewEmail() => "u" + Guid.NewGuid().ToString("N") + "@test.example";

        /// <summary>
        /// Marks a set of categories checked for one guid, with each category given as a
        /// slash-separated path of names from the top level down.
        /// </summary>
        private static async Task Check(User user, params string[] names)
        {
            var cats = new List<Category>();
            foreach (string path in names)
            {
                // The path is walked from parent 0. "Food/Coffee" lists the top level and takes
                // Food's id, then lists Food's children and takes Coffee's id. Single throws if a
                // name is missing or repeated at any level.
                int parent = 0;
                foreach (string name in path.Split('/'))
                    parent = (await WebAPIContacter.GetCategories(parent, Category.CategoryType.Category, user.WebGuid)).Single(c => c.Name == name).Id;
                cats.Add(new Category { Id = parent, Name = path, IsChecked = true });
            }
            // Every resolved leaf goes out checked in one call for the user's own guid. A caller
            // wraps a searching guid in a User to target the searched-for set instead.
            await WebAPIContacter.UpdateCategories(cats, Category.CategoryType.Category, user.WebGuid);
        }

        /// <summary>
        /// With forgot true, the server mails the stored password instead of checking the given
        /// one, so an empty password is enough.
        /// </summary>
        private static Task<User> Login(string email, string password, bool forgot = false) =>
            WebAPIContacter.LoginWithFriendit(new User { WebEmail = email, Password = password }, forgot);

        [Fact]
        public async Task EmailSignUpConfirmLoginForgotResendAndEdit()
        {
            string email = NewEmail();
            User created = await WebAPIContacter.LoginWithFriendit(new User { WebEmail = email, Password = "secret1", FirstName = "Ann", LastName = "Lee" }, false);
            Assert.NotEqual(Guid.Empty, created.WebGuid);
            Assert.Equal(Guid.Empty, created.SearchingWebGuid);   // the create screen's "new account" signal
            Assert.False((await WebAPIContacter.GetAUser(created.WebGuid, created.WebGuid)).Confirmed);
            // Before the mailed link is followed, the password matches but Confirmed is false. The
            // Common.LoginUser table maps that combination to Pending.
            Assert.Equal(Common.LoginType.Pending, Common.LoginUser(await Login(email, "secret1")));

            // Takes the newest mail to this address and pulls its first http or https URL.
            // Fetching that URL must succeed for the next login to come back confirmed.
            string link = Regex.Match(WebApiServer.Outbox.Last(m => m.To == email).Body, @"https?://\S+").Value;
            (await http.GetAsync(link)).EnsureSuccessStatusCode();
            User user = await Login(email, "secret1");
            Assert.True(user.PasswordMatch);
            Assert.True(user.Confirmed);
            Assert.NotEqual(Guid.Empty, user.SearchingWebGuid);   // "email already exists" for the create screen
            // A successful login answer carries no password back, while PasswordMatch still
            // reports the check.
            Assert.Null(user.Password);
            Assert.Equal(Common.LoginType.Success, Common.LoginUser(user));
            Assert.False((await Login(email, "wrong")).PasswordMatch);

            // The forgot request mails the current password in the body, which the outbox check
            // finds.
            await Login(email, "", forgot: true);
            Assert.Contains(WebApiServer.Outbox, m => m.To == email && m.Body.Contains("secret1"));
            // The count taken before the resend shows that the resend adds exactly one mail.
            int mails = WebApiServer.Outbox.Count(m => m.To == email);
            await WebAPIContacter.GetAResendOnConfimation(email);
            Assert.Equal(mails + 1, WebApiServer.Outbox.Count(m => m.To == email));

            // The password changes in the same PutFriendit as the profile fields. The read-back
            // waits on the new first name before every field is compared, and the new password
            // must then log in.
            user.FirstName = "Anna"; user.City = "Austin"; user.Zip = 78701; user.Password = "secret2";
            Assert.True(await WebAPIContacter.PutFriendit(user));
            User edited = await Until(() => WebAPIContacter.GetAUser(user.WebGuid, user.WebGuid), u => u.FirstName == "Anna");
            Assert.Equal(("Anna", "Lee", "Austin", 78701), (edited.FirstName, edited.LastName, edited.City, edited.Zip));
            Assert.True((await Login(email, "secret2")).PasswordMatch);
        }

        [Fact]
        public async Task FacebookCreateThenFind()
        {
            // A random id from 1 up to long.MaxValue excludes zero and negatives and keeps
            // Facebook accounts from colliding across runs.
            long fbId = Random.Shared.NextInt64(1, long.MaxValue);
            User created = await WebAPIContacter.LoginWithFacebook(new User { FacebookId = fbId, FirstName = "Fay" });
            Assert.NotEqual(Guid.Empty, created.WebGuid);
            // Unlike email sign-up, creating through Facebook already returns a searching guid.
            // The account is also found already confirmed.
            Assert.NotEqual(Guid.Empty, created.SearchingWebGuid);
            User found = await WebAPIContacter.GetFacebook(new User { FacebookId = fbId });
            Assert.Equal((created.WebGuid, "Fay", true), (found.WebGuid, found.FirstName, found.Confirmed));
            // Logging in again with the same Facebook id returns the existing account, not a new
            // one.
            Assert.Equal(created.WebGuid, (await WebAPIContacter.LoginWithFacebook(new User { FacebookId = fbId })).WebGuid);
            // XOR with a nonzero constant always yields a different id, and that id must find no
            // account.
            Assert.Null(await WebAPIContacter.GetFacebook(new User { FacebookId = fbId ^ 0x5555 }));
        }

        [Fact]
        public async Task CategoriesReadCheckAndClear()
        {
            User user = await NewUser();
            List<Category> top = await WebAPIContacter.GetCategories(0, Category.CategoryType.Category, user.WebGuid);
            Category gender = top.Single(c => c.Name == "Gender");
            Assert.True(gender.HasChild);

            List<Category> kids = await WebAPIContacter.GetCategories(gender.Id, Category.CategoryType.SubCategory, user.WebGuid);
            // A new user's Gender children come back in this order, none checked and none with
            // children of their own.
            Assert.Equal(new[] { "Male", "Female" }, kids.Select(c => c.Name));
            Assert.All(kids, c => Assert.False(c.IsChecked || c.HasChild));
            kids.ForEach(c => c.IsChecked = true);
            await WebAPIContacter.UpdateCategories(kids, Category.CategoryType.SubCategory, user.WebGuid);
            // Only Female, now unchecked, is sent the second time, and Male is left out of the
            // list. The read-back of true, false shows that UpdateCategories changes only the ids
            // it receives.
            kids[1].IsChecked = false;
            await WebAPIContacter.UpdateCategories(kids.Skip(1).ToList(), Category.CategoryType.SubCategory, user.WebGuid);
            var read = await WebAPIContacter.GetCategories(gender.Id, Category.CategoryType.SubCategory, user.WebGuid);
            Assert.Equal(new[] { true, false }, read.Select(c => c.IsChecked));

            WebAPIContacter.DeleteCategories(user.WebGuid, Category.CategoryType.Category);
            // The read passes 0 as the category type, and the wait ends only when nothing under
            // Gender remains checked.
            read = await Until(() => WebAPIContacter.GetCategories(gender.Id, 0, user.WebGuid), l => l.All(c => !c.IsChecked));
            Assert.All(read, c => Assert.False(c.IsChecked));
        }

        [Fact]
        public async Task UserPhotosStoredServedAndReplaced()
        {
            // The second photo is a short arbitrary byte array. The checks show that stored photos
            // are served back byte for byte.
            byte[] first = Jpeg(40), second = { 0xFF, 0xD8, 4, 5 };
            User user = await NewUser("Pia", 1);
            Assert.Equal("Pia", user.FirstName);
            // NewUser gives slot 0 a 40 x 30 JPEG (40 + 10 * 0 wide) and, for one photo, a 10 x 10
            // icon. Re-encoding the same sizes must give the same bytes.
            Assert.Equal(first, await http.GetByteArrayAsync(user.Photos[0]));
            Assert.Equal(Jpeg(10, 10), await http.GetByteArrayAsync(user.PhotoIconUrl));

            // The upload holds only slot 1, and slot 0 keeps its earlier photo afterwards.
            var upload = new User { WebGuid = user.WebGuid };
            upload.PhotoDataDictionary[1] = second;
            await WebAPIContacter.PutUpdatedPhoto(upload);
            user = await WebAPIContacter.GetAUser(user.WebGuid, user.WebGuid);
            Assert.Equal(second, await http.GetByteArrayAsync(user.Photos[1]));
            Assert.Equal(first, await http.GetByteArrayAsync(user.Photos[0]));

            // PostUpdatedPhoto sets the URLs of slot 0 directly instead of uploading bytes. Both
            // the photo URL and the icon URL read back unchanged.
            await WebAPIContacter.PostUpdatedPhoto(new Photo { WebGuid = user.WebGuid, Order = 0, Url = "http://img.example/a.jpg", UrlIcon = "http://img.example/a_icon.jpg" });
            user = await WebAPIContacter.GetAUser(user.WebGuid, user.WebGuid);
            Assert.Equal(("http://img.example/a.jpg", "http://img.example/a_icon.jpg"), (user.Photos[0], user.PhotoIconUrl));
        }

        [Fact]
        public async Task MatchingOffersAddsAndRemembers()
        {
            User asker = await NewUser("Asker"), sharer = await NewUser("Sharer"), other = await NewUser("Other");
            await Check(sharer, "Games/Board Games/Chess", "Food/Coffee");
            await Check(asker, "Games/Board Games/Chess", "Music/Instruments/Guitar");
            // The asker's searching guid gets Chess as what it looks for, and Chess is among the
            // sharer's own categories.
            await Check(new User { WebGuid = asker.SearchingWebGuid }, "Games/Board Games/Chess");

            var offered = new List<Guid>();
            // Pulls offers until GetAMatch returns null, with a cap of 500 so the loop ends even
            // if offers keep coming. Each offer is answered with PutMatch before the next is asked
            // for, with yes only for the sharer.
            for (User u; offered.Count < 500 && (u = await WebAPIContacter.GetAMatch(asker.WebGuid, asker.SearchingWebGuid)) != null;)
            {
                offered.Add(u.WebGuid);   // skip (or add) each offer, as the main screen does
                await WebAPIContacter.PutMatch(new Match { WebGuid = asker.WebGuid, ProspectGuid = u.WebGuid, YesNoValue = u.WebGuid == sharer.WebGuid });
            }
            Assert.Contains(sharer.WebGuid, offered);

            // Only after the sharer also answers yes does GetMatches list the sharer, and no other
            // account appears there.
            await WebAPIContacter.PutMatch(new Match { WebGuid = sharer.WebGuid, ProspectGuid = asker.WebGuid, YesNoValue = true });
            Assert.Equal(new[] { sharer.WebGuid }, (await WebAPIContacter.GetMatches(asker.WebGuid)).Select(u => u.WebGuid));

            // Other is answered with the default YesNoValue and then sharer is answered again. Row
            // 0 gives the most recent answer (sharer) and row 1 the one before (other).
            await WebAPIContacter.PutMatch(new Match { WebGuid = asker.WebGuid, ProspectGuid = other.WebGuid });
            await WebAPIContacter.PutMatch(new Match { WebGuid = asker.WebGuid, ProspectGuid = sharer.WebGuid, YesNoValue = true });
            Assert.Equal(sharer.WebGuid, await WebAPIContacter.GetLastUserByRow(asker.WebGuid, 0));
            Assert.Equal(other.WebGuid, await WebAPIContacter.GetLastUserByRow(asker.WebGuid, 1));

            // GetSimilar returns the leaf names both users share, here only Chess. GetMyCategories
            // is compared after sorting because its order is not fixed by the test.
            Assert.Equal(new[] { "Chess" }, await WebAPIContacter.GetSimilar(asker.WebGuid, sharer.WebGuid));
            Assert.Equal(new[] { "Guitar", "Chess" }.OrderBy(s => s), (await WebAPIContacter.GetMyCategories(asker.WebGuid)).OrderBy(s => s));
        }

        [Fact]
        public async Task MessagesConversationUnreadAndDelete()
        {
            User a = await NewUser("Al"), b = await NewUser("Bo");
            await WebAPIContacter.PostMessage(new Message { From = a.WebGuid, To = b.WebGuid, Text = "hi" });
            await WebAPIContacter.PostMessage(new Message { From = b.WebGuid, To = a.WebGuid, Text = "hello" });
            await WebAPIContacter.PostMessage(new Message { From = a.WebGuid, To = b.WebGuid, Text = "again" });
            // Unread counts per receiver: Bo has two from Al and Al has one from Bo.
            Assert.Equal((2, 1), (await WebAPIContacter.GetMessageCount(b.WebGuid), await WebAPIContacter.GetMessageCount(a.WebGuid)));

            // GetMessages returns both directions of the conversation in send order. Reading it as
            // Bo clears Bo's unread count but leaves Al's count at 1.
            List<Message> talk = await WebAPIContacter.GetMessages(b.WebGuid, a.WebGuid);
            Assert.Equal(new[] { "hi", "hello", "again" }, talk.Select(m => m.Text));
            Assert.Equal(a.WebGuid, talk[0].From);
            Assert.Equal((0, 1), (await WebAPIContacter.GetMessageCount(b.WebGuid), await WebAPIContacter.GetMessageCount(a.WebGuid)));

            WebAPIContacter.DeleteMessage(a.WebGuid, b.WebGuid);
            Assert.Empty(await Until(() => WebAPIContacter.GetMessages(a.WebGuid, b.WebGuid), l => l.Count == 0));
        }

        [Fact]
        public async Task LocationSharedWithAllowedFriend()
        {
            User me = await NewUser("Geo"), friend = await NewUser("Pal");
            // A user who never sent a location gets null rather than an empty Gps.
            Assert.Null(await WebAPIContacter.GetGps(me.WebGuid));
            WebAPIContacter.PutGps(new Gps { WebGuid = me.WebGuid, Latitude = 30.27, Longitude = -97.74 });
            Gps gps = await Until(() => WebAPIContacter.GetGps(me.WebGuid), g => g != null);
            Assert.Equal((30.27, -97.74), (gps.Latitude, gps.Longitude));

            // Sharing goes one way. After Geo allows Pal, Pal sees Geo's name and position, while
            // Geo's own list stays empty.
            Assert.Empty(await WebAPIContacter.GetAllowGps(friend.WebGuid));
            WebAPIContacter.PutMatchAllowGps(new Match { WebGuid = me.WebGuid, ProspectGuid = friend.WebGuid, AllowGps = true });
            AllowGps seen = (await Until(() => WebAPIContacter.GetAllowGps(friend.WebGuid), l => l.Count > 0)).Single();
            Assert.Equal(("Geo", 30.27, -97.74), (seen.FirstName, seen.Latitude, seen.Longitude));
            Assert.Empty(await WebAPIContacter.GetAllowGps(me.WebGuid));

            // After both answer yes, the AllowGps flag Geo set shows on Geo's match entry for Pal.
            // Pal's entry for Geo stays false.
            await WebAPIContacter.PutMatch(new Match { WebGuid = me.WebGuid, ProspectGuid = friend.WebGuid, YesNoValue = true });
            await WebAPIContacter.PutMatch(new Match { WebGuid = friend.WebGuid, ProspectGuid = me.WebGuid, YesNoValue = true });
            Assert.True((await WebAPIContacter.GetMatches(me.WebGuid)).Single().AllowGps);
            Assert.False((await WebAPIContacter.GetMatches(friend.WebGuid)).Single().AllowGps);
        }

        [Fact]
        public async Task SettingsAndSearchingSettingsStored()
        {
            User user = await NewUser();
            WebAPIContacter.PutUserSettings(new UserSettings { WebGuid = user.WebGuid, AutoJoin = true, AgeFrom = 21, AgeTo = 40, DistancePreference = 10 });
            UserSettings s = await Until(() => WebAPIContacter.GetUserSettings(user.WebGuid), x => x.AgeFrom == 21);
            Assert.Equal((true, 21, 40, 10), (s.AutoJoin, s.AgeFrom, s.AgeTo, s.DistancePreference));

            // The searching settings are read back through the same GetUserSettings call, and the
            // new values replace the ones written before.
            WebAPIContacter.PutUserSettingsSearching(new UserSettings { WebGuid = user.WebGuid, AgeFrom = 25, AgeTo = 35, DistancePreference = 20, OptionalFirst = "Bo" });
            s = await Until(() => WebAPIContacter.GetUserSettings(user.WebGuid), x => x.AgeFrom == 25);
            Assert.Equal((25, 35, 20, "Bo"), (s.AgeFrom, s.AgeTo, s.DistancePreference, s.OptionalFirst));
        }
    }

    /// <summary>The account rules in Common.</summary>
    public class CommonRulesTests
    {
        /// <summary>
        /// Rows of the LoginUser rules. A null user gives ConnectionError. A wrong password gives
        /// Failed even when the account is confirmed. Suspended wins over Confirmed once the
        /// password matches. A match that is unconfirmed gives Pending. Success needs a match,
        /// confirmation and no suspension.
        /// </summary>
        [Theory]
        [InlineData(true, false, false, false, Common.LoginType.ConnectionError)]
        [InlineData(false, false, false, true, Common.LoginType.Failed)]
        [InlineData(false, true, true, true, Common.LoginType.Suspended)]
        [InlineData(false, true, false, false, Common.LoginType.Pending)]
        [InlineData(false, true, false, true, Common.LoginType.Success)]
        public void LoginUserOutcome(bool noAnswer, bool match, bool suspended, bool confirmed, Common.LoginType expected)
        {
            User user = noAnswer ? null : new User { PasswordMatch = match, Suspended = suspended, Confirmed = confirmed };
            Assert.Equal(expected, Common.LoginUser(user));
        }

        /// <summary>
        /// Each row breaks exactly one rule and leaves the rest valid, so the message must name
        /// that rule. The last row differs only in the captcha answer.
        /// </summary>
        [Theory]
        [InlineData("not-an-email", "not-an-email", "pw", "pw", "A", "B", true, "valid email")]
        [InlineData("a@b.com", "c@d.com", "pw", "pw", "A", "B", true, "email and its confirmation")]
        [InlineData("a@b.com", "a@b.com", "", "", "A", "B", true, "enter a password")]
        [InlineData("a@b.com", "a@b.com", "pw", "px", "A", "B", true, "password and its confirmation")]
        [InlineData("a@b.com", "a@b.com", "pw", "pw", " ", "B", true, "first name")]
        [InlineData("a@b.com", "a@b.com", "pw", "pw", "A", null, true, "last name")]
        [InlineData("a@b.com", "a@b.com", "pw", "pw", "A", "B", false, "captcha")]
        public void IsValidUserRefuses(string email, string confirm, string pw, string pwConfirm, string first, string last, bool rightCode, string says)
        {
            // The shown prompt is "Captcha: " followed by the code. The typed answer is the code,
            // or the code with "X" appended when the row wants a wrong answer.
            string code = Common.GetCapcha(), title = "", message = "";
            var user = new User { WebEmail = email, Password = pw, FirstName = first, LastName = last };
            Assert.False(Common.IsValidUser(user, "Captcha: " + code, rightCode ? code : code + "X", ref confirm, pwConfirm, ref title, ref message));
            Assert.Equal("Invalid Account", title);
            Assert.Contains(says, message);
        }

        [Fact]
        public void IsValidUserAccepts()
        {
            string code = Common.GetCapcha(), confirm = " A@B.com ", title = "", message = "";
            var user = new User { WebEmail = "a@b.com", Password = "pw", FirstName = "A", LastName = "B" };
            Assert.True(Common.IsValidUser(user, "Captcha: " + code, code, ref confirm, "pw", ref title, ref message));
            Assert.Equal(("A@B.com", ""), (confirm, message));
        }

        [Theory]
        [InlineData("ann.lee@example.com", true)]
        [InlineData("ann.example.com", false)]
        [InlineData("", false)]
        public void IsValidEmail(string email, bool valid) => Assert.Equal(valid, Common.IsValidEmail(email));
    }
}
