using Android.App;

namespace Albelio.Buddy.Droid.Phone.UI.Settings
{
    [Activity(Label = "@string/ApplicationName", Theme = "@android:style/Theme.NoTitleBar")]
    public class SettingsActivity : Activity
    {
    }
}
