using Android.App;

namespace Albelio.Buddy.Droid.Phone.UI.Prospect
{
    /// <summary>
    /// The main screen: prospects after sign-in, a match's profile, or the user's own profile
    /// </summary>
    [Activity(Label = "@string/ApplicationName", Theme = "@android:style/Theme.NoTitleBar")]
    public class ProspectActivity : Activity
    {
        /// <summary>
        /// The extra "profileType"
        /// </summary>
        public enum ProfileTypes
        {
            Prospect,
            Mine,
            Match
        }
    }
}
