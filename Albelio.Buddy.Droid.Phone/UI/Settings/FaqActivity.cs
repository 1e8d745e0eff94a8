/*
 * Shows the app's FAQ page in a full-screen web view under the shared navigation bar, with a
 * banner ad unless the caller passed adFree. OnCreate reads the myWebGuid and adFree extras, sets
 * up the banner and the title, loads the navigation bar, then enables JavaScript and loads the FAQ
 * address. The other overrides only forward Destroy, Pause and Resume to the banner when one
 * exists.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Gms.Ads;
using Android.Webkit;

namespace Albelio.Buddy.Droid.Phone.UI.Settings
{
    [Activity(Label = "F.A.Q.", Theme = "@android:style/Theme.NoTitleBar")]
    public class FaqActivity : Activity
    {
        private Guid myWebGuid;
        /// <summary>
        /// Null when adFree is set, so each lifecycle override checks it before calling into it.
        /// </summary>
        private AdView bannerad;
        private Boolean adFree;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.WebViewLayout);

            // Guid.Parse throws if the myWebGuid extra is absent or is not a Guid string.
            this.myWebGuid = Guid.Parse(this.Intent.Extras.GetString("myWebGuid"));

            this.adFree = this.Intent.Extras.GetBoolean("adFree", false);

            if (!this.adFree)
            {
                this.bannerad =
                            AdMobWrapper.ConstructStandardBanner(this,
                                                                 AdSize.SmartBanner, "ca-app-pub-0000000000000000/0000000000");

                AdMobWrapper.CustomBuild(this.bannerad);

                LinearLayout overall = this.FindViewById<LinearLayout>(Resource.Id.adsParent);

                overall.AddView(this.bannerad);
            }

            TextView title = this.FindViewById<TextView>(Resource.Id.titleTextView);

            title.Text = "F.A.Q.";
            
            int navigationBarHeight = 0;

            NavigationBarCommon.LoadNavigationBar(this, myWebGuid, this.adFree, out navigationBarHeight);

            // The layout must contain a WebView with the id webview.
            WebView browser = this.FindViewById<WebView>(Resource.Id.webview);

            // JavaScript is turned on before LoadUrl so the page's scripts run on its first load.
            browser.Settings.JavaScriptEnabled = true;

            browser.LoadUrl("http://app-host.example/Faq/Faq");
        }

        protected override void OnDestroy()
        {
            if (this.bannerad != null)
            {
                this.bannerad.Destroy();
            }

            base.OnDestroy();
        }

        protected override void OnPause()
        {
            if (this.bannerad != null)
            {
                this.bannerad.Pause();
            }

            base.OnPause();
        }

        protected override void OnResume()
        {
            if (this.bannerad != null)
            {
                this.bannerad.Resume();
            }

            base.OnResume();
        }
    }
}
