using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Albelio.Buddy.Droid.Phone.UI;
using Android.Runtime;
using SkiaSharp;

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
    }
}
