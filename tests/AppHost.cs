using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Albelio.Buddy.Droid.Phone.UI;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Albelio.Buddy.Stubs.WebApi;
using Android.Runtime;
using SkiaSharp;
using Xunit;

namespace Albelio.Buddy.Tests
{
    /// <summary>
    /// Starts the app on the Android host stand-in as a new process would: its own data folder,
    /// its own stand-in data file, and no tutorial state cached from an earlier run.
    /// </summary>
    public static class AppHost
    {
        public static string NewDataDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "buddy-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A plain JPEG of the given size, as a picked or uploaded photo.</summary>
        public static byte[] Jpeg(int width, int height = 30)
        {
            using var bitmap = new SKBitmap(width, height);
            bitmap.Erase(SKColors.Teal);
            using var data = bitmap.Encode(SKEncodedImageFormat.Jpeg, 80);
            return data.ToArray();
        }

        /// <summary>Starts the app; standInData is written as the STANDIN_DATA file when given.</summary>
        public static string Start(string dataDir = null, object standInData = null)
        {
            dataDir = dataDir ?? NewDataDir();
            Environment.SetEnvironmentVariable("BUDDY_DATA_DIR", dataDir);
            string dataFile = Path.Combine(dataDir, "standin.json");
            File.WriteAllText(dataFile, JsonSerializer.Serialize(standInData ?? new { }));
            Environment.SetEnvironmentVariable("STANDIN_DATA", dataFile);
            typeof(TutorialHelper).GetField("_currentTutorial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return Host.Start(typeof(LoginActivity).Assembly);
        }

        /// <summary>A first run: starts the app on a new (or the given, unused) data folder and answers the help question.</summary>
        public static void StartApp(bool help = false, string dataDir = null, object standIn = null)
        {
            Assert.Contains("New to Friendit?", Start(dataDir, standIn));
            Host.Execute(help ? "dialog Yes" : "dialog No");
            if (help) Host.Execute("dialog OK");
        }

        /// <summary>
        /// Signs up by email as the create screen does (password "pw1", 30 years old, Austin, TX), slot i holding a
        /// (40 + 10 i) x 30 photo and the icon 10 n px square for n photos; checks the categories and confirms when asked.
        /// </summary>
        public static async Task<User> NewUser(string first = "Cy", int photos = 1, int[] categories = null, bool confirmed = false)
        {
            var user = new User { WebEmail = "u" + Guid.NewGuid().ToString("N") + "@test.example", Password = "pw1", FirstName = first, LastName = "Lee", City = "Austin",
                State = "TX", Zip = 78701, Gender = "female", About = "About " + first, Birthday = DateTime.Today.AddYears(-30).AddDays(-1) };
            for (int i = 0; i < photos; i++) user.PhotoDataDictionary[i] = Jpeg(40 + 10 * i);
            if (photos > 0) user.PhotoIconData = Jpeg(10 * photos, 10 * photos);
            User created = await WebAPIContacter.LoginWithFriendit(user, false);
            if (categories != null) await CheckOn(created.WebGuid, categories);
            if (confirmed) Store.Confirm(created.WebGuid);
            return await WebAPIContacter.GetAUser(created.WebGuid, created.WebGuid);
        }

        /// <summary>Runs act with the network down: the Web API address on a closed port.</summary>
        public static void NetworkDown(Action act)
        {
            string url = Environment.GetEnvironmentVariable("BUDDY_WEBAPI_URL");
            Environment.SetEnvironmentVariable("BUDDY_WEBAPI_URL", "http://127.0.0.1:9/");
            try { act(); }
            finally { Environment.SetEnvironmentVariable("BUDDY_WEBAPI_URL", url); }
        }

        /// <summary>Runs host commands with the network down; answers what they printed.</summary>
        public static string NetworkDown(params string[] commands)
        {
            string said = null;
            NetworkDown(() => said = string.Concat(commands.Select(Host.Execute)));
            return said;
        }

        /// <summary>Checks the categories for a user's own or searching guid, as the category screens do.</summary>
        public static Task CheckOn(Guid guid, params int[] ids) =>
            WebAPIContacter.UpdateCategories(ids.Select(id => new Category { Id = id, IsChecked = true }).ToList(), Category.CategoryType.Category, guid);
    }
}
