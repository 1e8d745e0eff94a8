using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Albelio.Buddy.Droid.Phone.UI;
using Android.Runtime;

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
    }
}
