/*
 * Checks that a fresh data directory prompts once about help and then reaches the login screen
 * with both sign-in buttons, and that restarting there skips the prompt with help left on.
 */
using Albelio.Buddy.Droid.Phone.UI;
using Android.Runtime;
using Xunit;

namespace Albelio.Buddy.Tests
{
    [Collection("webapi")]
    public class StartTests
    {
        [Fact]
        public void FirstRunAsksAboutHelpOnceAndShowsBothSignInButtons()
        {
            string dataDir = AppHost.NewDataDir();
            Assert.Contains("New to Friendit?", AppHost.Start(dataDir));
            Assert.Contains("What are help features?", Host.Execute("dialog Yes"));
            Host.Execute("dialog OK");
            string screen = Host.Screen();
            Assert.Contains("LoginActivity", screen);
            Assert.Contains("facebookBtn \"Login with Facebook\"", screen);
            Assert.Contains("frienditBtn \"Friendit Login\"", screen);

            // Restarting on the same dataDir makes this a second run.
            Assert.DoesNotContain("New to Friendit?", AppHost.Start(dataDir));
            Assert.True(TutorialHelper.CurrentTutorial.DoHelpFeatures);
            Host.Stop();
        }
    }
}
