/*
 * Builds a menu screen whose buttons each open another activity with the user's guid and ad-free
 * flag, plus buttons that turn help back on and log out. OnCreate reads the extras, adds a banner
 * unless ad-free, loads the navigation bar and shows the settings tip once. It then wires every
 * screen button through OpenOnClick; the Tutorial object read for the tip is also the one the help
 * button changes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Facebook;
using Albelio.Buddy.Droid.Phone.UI.Categories;
using Albelio.Buddy.Droid.Phone.UI.Matches;
using Albelio.Buddy.Droid.Phone.UI.Prospect;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Droid.Phone.UI.Settings
{
    /// <summary>
    /// The way to the account, categories, friends' locations, help pages and log out. It expects
    /// extras "myWebGuid" and "adFree".
    /// </summary>
    [Activity(Label = "Settings", Theme = "@android:style/Theme.NoTitleBar")]
    public class SettingsActivity : Activity
    {
        /// <summary>
        /// Parsed once from the extras and forwarded as a string to every screen opened from here.
        /// </summary>
        Guid myWebGuid;
        bool adFree;
        /// <summary>
        /// Null when ad-free; each lifecycle override checks for that.
        /// </summary>
        AdView bannerad;
        /// <summary>
        /// Filled by LoadNavigationBar and used as the icon size in the dialogs.
        /// </summary>
        int navigationBarHeight;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.SettingsLayout);

            myWebGuid = Guid.Parse(Intent.Extras.GetString("myWebGuid"));
            adFree = Intent.Extras.GetBoolean("adFree", false);

            if (!adFree)
            {
                bannerad = AdMobWrapper.ConstructStandardBanner(ApplicationContext, AdSize.SmartBanner, "ca-app-pub-0000000000000000/0000000000");
                AdMobWrapper.CustomBuild(bannerad);
                FindViewById<LinearLayout>(Resource.Id.linearLayoutSettingsAds).AddView(bannerad);
            }

            NavigationBarCommon.LoadNavigationBar(this, myWebGuid, adFree, out navigationBarHeight);

            Tutorial tutorial = TutorialHelper.CurrentTutorial;
            // The tip shows only while help is on and it is not yet flagged; the flag is saved
            // only from OK, so dismissing the dialog another way shows it again next time.
            if (tutorial.DoHelpFeatures && !tutorial.SettingsUI)
            {
                AlertDialog alert = new AlertDialog.Builder(this).Create();
                alert.SetIcon(AndroidCommon.ResizeAndTint(Resource.Drawable.cog1, this, Color.White, navigationBarHeight, navigationBarHeight, false));
                alert.SetTitle(Tutorial.SettingsUI_TITLE);
                alert.SetMessage(Tutorial.SettingsUI_MESSAGE);
                alert.SetButton("OK", (s, ev) =>
                {
                    tutorial.SettingsUI = true;
                    TutorialHelper.SaveTutorial();
                });
                alert.Show();
            }

            OpenOnClick(Resource.Id.buttonEditAccount, typeof(FrienditEditActivity), null);
            // Opens the profile screen on the user's own profile: the Mine type plus an empty
            // profile guid, which that screen still parses.
            OpenOnClick(Resource.Id.buttonViewAccount, typeof(ProspectActivity), intent =>
            {
                intent.PutExtra("profileWebGuid", Guid.Empty.ToString());
                intent.PutExtra("profileType", (int)ProspectActivity.ProfileTypes.Mine);
            });
            // Opens categories of the Category type from parent id 0, with its title passed as an
            // extra.
            OpenOnClick(Resource.Id.buttonEditCategories, typeof(CategoriesActivity), intent =>
            {
                intent.PutExtra("categoryType", (int)Category.CategoryType.Category);
                intent.PutExtra("parentId", 0);
                intent.PutExtra("title", "My Categories");
            });
            OpenOnClick(Resource.Id.buttonGeoEnabled, typeof(AllowGpsActivity), null);
            OpenOnClick(Resource.Id.buttonFaq, typeof(FaqActivity), null);
            OpenOnClick(Resource.Id.buttonSuggestions, typeof(SuggestionsActivity), null);

            FindViewById<Button>(Resource.Id.buttonEnableHelp).Click += delegate
            {
                // Turns help on again without clearing any seen flags, so only tips not yet
                // confirmed with OK will show.
                tutorial.DoHelpFeatures = true;
                TutorialHelper.SaveTutorial();
                Toast.MakeText(ApplicationContext, "Help features are on.", ToastLength.Short).Show();
            };

            FindViewById<Button>(Resource.Id.buttonLogOut).Click += delegate
            {
                // Logging out asks first; only the Log Out button calls LogOut.
                AlertDialog alert = new AlertDialog.Builder(this).Create();
                alert.SetIcon(AndroidCommon.ResizeAndTint(Resource.Drawable.powerw43, this, Color.White, navigationBarHeight, navigationBarHeight, false));
                alert.SetTitle(Tutorial.Power_TITLE);
                alert.SetMessage(Tutorial.Power_MESSAGE);
                alert.SetButton("Log Out", (s, ev) => LogOut());
                alert.SetButton2("Cancel", (s, ev) => { });
                alert.Show();
            };
        }

        /// <summary>
        /// A tap opens the screen with myWebGuid, adFree and the extras that addExtras puts.
        /// </summary>
        void OpenOnClick(int buttonId, Type activity, Action<Intent> addExtras)
        {
            // The extras are put when tapped, after OnCreate has set myWebGuid and adFree;
            // addExtras runs last, so it may add keys or overwrite those two.
            FindViewById<Button>(buttonId).Click += delegate
            {
                Intent intent = new Intent(ApplicationContext, activity);
                intent.PutExtra("myWebGuid", myWebGuid.ToString());
                intent.PutExtra("adFree", adFree);
                if (addExtras != null)
                    addExtras(intent);
                StartActivity(intent);
            };
        }

        /// <summary>
        /// Clears the saved login and the Facebook session, and shows the login screen with
        /// nothing above it.
        /// </summary>
        void LogOut()
        {
            TutorialHelper.ClearSaveFile();
            // The session is closed only when there is an active one.
            if (Session.ActiveSession != null)
                Session.ActiveSession.CloseAndClearTokenInformation();

            Intent intent = new Intent(ApplicationContext, typeof(LoginActivity));
            intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            StartActivity(intent);
        }

        protected override void OnPause()
        {
            // bannerad is null when ad-free, so here, in OnResume and in OnDestroy the banner is
            // touched only when one exists.
            if (bannerad != null)
                bannerad.Pause();
            base.OnPause();
        }

        protected override void OnResume()
        {
            if (bannerad != null)
                bannerad.Resume();
            base.OnResume();
        }

        protected override void OnDestroy()
        {
            if (bannerad != null)
                bannerad.Destroy();
            base.OnDestroy();
        }
    }
}
