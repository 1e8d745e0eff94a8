/*
 * Shows a full-screen page that loads a remote suggestions page in a JavaScript-enabled web view,
 * under the shared navigation bar. The caller's intent supplies the user's identifier and an
 * ad-free flag. Unless that flag is set, a banner ad is built into the adsParent layout, and the
 * matching lifecycle methods forward pause, resume and destroy to it.
 */
using System;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Webkit;

using Albelio.Buddy.Portables.Business.Droid;
using Android.Gms.Ads;

namespace Albelio.Buddy.Droid.Phone.UI.Settings
{
    [Android.App.Activity(Label="Suggestions", Theme = "@android:style/Theme.NoTitleBar")]			
	public class SuggestionsActivity : Activity
	{
	    /// <summary>
	    /// Parsed from the myWebGuid extra, which must hold a Guid string or Guid.Parse throws, and
	    /// handed to the navigation bar.
	    /// </summary>
	    private Guid myWebGuid;

        /// <summary>
        /// Stays null on ad-free screens, which is why each lifecycle override below checks it
        /// first.
        /// </summary>
        private AdView bannerad;

        /// <summary>
        /// if we have purchased the ad free version this will be true
        /// </summary>
        private bool adFree;


	    protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

	        //Activity layout
			SetContentView(Resource.Layout.WebViewLayout);

            //Disable the title so we can fill the screen quite nicely.
            Window.AddFlags(WindowManagerFlags.Fullscreen);

			//query our string extras
            myWebGuid = Guid.Parse(Intent.Extras.GetString("myWebGuid"));

            /****NO ADS!*****/
            adFree = Intent.Extras.GetBoolean("adFree", false);

	        if (adFree == false)
	        {
                bannerad = AdMobWrapper.ConstructStandardBanner(this, AdSize.SmartBanner, "YOUR_ADMOB_AD_UNIT_ID");
                AdMobWrapper.CustomBuild(bannerad);
                LinearLayout layout = FindViewById<LinearLayout>(Resource.Id.adsParent);
                layout.AddView(bannerad);
	        }
            /****END NO ADS!*****/

			TextView head = FindViewById<TextView> (Resource.Id.titleTextView);
			
			head.Text = "Suggestions";

            var navigationBarHeight = 0;

            // The bar gets the same identifier and ad-free flag, and its height comes back through
            // the out parameter.
            NavigationBarCommon.LoadNavigationBar(this, myWebGuid, adFree, out navigationBarHeight);
			
			var webView = FindViewById<WebView> (Resource.Id.webview);
						
			// Enabled so that scripts on the loaded page can run.
			webView.Settings.JavaScriptEnabled = true;
			
			webView.LoadUrl("http://app.example/Suggestions/Suggestions");
        }

        #region Lifecyle
        protected override void OnDestroy()
        {
            if (bannerad != null)
            {
                bannerad.Destroy();
            }
            base.OnDestroy();
        }

        protected override void OnPause()
        {
            if (bannerad != null)
            {
                bannerad.Pause();
            }
            base.OnPause();
        }

        protected override void OnResume()
        {
            if (bannerad != null)
            {
                bannerad.Resume();
            }
            base.OnResume();
        }
        #endregion
	}
}
