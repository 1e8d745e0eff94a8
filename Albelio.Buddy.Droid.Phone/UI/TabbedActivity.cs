/*
 * Builds the main screen: a banner ad at the bottom, a map filling the display and centred on a
 * location fetched from the web API, and two rows of square image buttons sized from the display
 * metrics. OnCreate is async. The banner and map frame are set up before the location call is
 * awaited, and everything after it, map and buttons alike, runs only if the call returns a
 * location while the screen is still alive. The map fragment is added by transaction and gets its
 * marker and camera when it raises its created event. OnDestroy raises the destroyed flag that the
 * resumed OnCreate checks.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using Android.Gms.Maps;
using Android.Gms.Maps.Model;

using Android.Util;

using Android.Gms.Ads;
using Albelio.Buddy.Portables.Business.Droid;
using Android.Graphics;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Droid.Phone.UI
{
    [Android.App.Activity(Label = "@string/ApplicationName", Theme = "@android:style/Theme.NoTitleBar")]			
	public class TabbedActivity : FragmentActivity
	{
        /// <summary>
        /// Built from the application context rather than the activity, and paused, resumed and
        /// destroyed by the lifecycle overrides.
        /// </summary>
        private AdView _bannerad;
        /// <summary>
        /// Set in OnDestroy and read after the await in OnCreate, so a screen torn down while the
        /// location call was pending adds no fragment.
        /// </summary>
        private bool destroyed;
	    /// <summary>
	    /// Everything up to the first await runs inside the framework's OnCreate call. The await
	    /// hands control back to the framework early, so base.OnCreate must stay before it, because
	    /// Android checks that it was called before OnCreate returns.
	    /// </summary>
	    protected override async void OnCreate(Bundle bundle)
		{
			base.OnCreate (bundle);

            //Disable the title so we can fill the screen quite nicely.
            Window.AddFlags(WindowManagerFlags.Fullscreen);

			SetContentView (Resource.Layout.Tabbed);

            //Get our banner and attach it to the bottom of the acitvity
            _bannerad = AdMobWrapper.ConstructStandardBanner(ApplicationContext, AdSize.SmartBanner, "YOUR_ADMOB_AD_UNIT_ID");
            AdMobWrapper.CustomBuild(_bannerad);
            LinearLayout bannerLayout = FindViewById<LinearLayout>(Resource.Id.bannerLayout);
            bannerLayout.AddView(_bannerad);

            DisplayMetrics displayMetrics = Resources.DisplayMetrics;
            FrameLayout mapFrameLayout = FindViewById<FrameLayout>(Resource.Id.fl_map);
            // The frame takes the full display size in pixels, for example 1080 by 1920, before
            // the fragment is placed in it.
            mapFrameLayout.LayoutParameters.Width = displayMetrics.WidthPixels;
            mapFrameLayout.LayoutParameters.Height = displayMetrics.HeightPixels;

            MapsInitializer.Initialize(ApplicationContext);

            // Created before the await, and filled in only once the location is known.
            var cameraPositionBuilder = CameraPosition.InvokeBuilder();

            // A failed lookup answers null, which ends OnCreate here, as does a screen destroyed
            // (rotated or left) while the call was pending.
            var testUserLocation = await Portables.Business.Droid.WebAPIContacter.GetGps(Guid.Parse("B75E44E5-B626-4734-A2CA-0B43BF25BF65"));
            if (testUserLocation == null || destroyed)
                return;

            var location_here = new LatLng(testUserLocation.Latitude, testUserLocation.Longitude);
            
            cameraPositionBuilder.Target(location_here);
            // The bearing turns the map 155 degrees clockwise from north.
            cameraPositionBuilder.Zoom(18);
            cameraPositionBuilder.Bearing(155);
            var cameraPosition = cameraPositionBuilder.Build();
            // This update is captured by the created-event handler below and applied there.
            var cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);

            var supportMapFragment = new EventsSupportMapFragment();

            var fragmentTransaction = SupportFragmentManager.BeginTransaction();
            fragmentTransaction.Add(Resource.Id.fl_map, supportMapFragment);       
            // The state may already be saved when the call returns while the screen is stopped.
            fragmentTransaction.CommitAllowingStateLoss();

            // The map is only ready once the fragment's view exists, so the marker and camera move
            // wait for this event instead of running straight after the commit; a null Map skips both.
            supportMapFragment.OnCreatedEvent += delegate
            {
                var map = supportMapFragment.Map;
                if (map != null)
                {
                    var marker = new MarkerOptions();
                    marker.SetPosition(location_here);
                    marker.SetTitle("Vimy Ridge");
                    map.AddMarker(marker);

                    map.MoveCamera(cameraUpdate);
                }
            };

            //LAST BUTTON FORMATING DETAILS
            int maxButtons = 6;
            // Four fare buttons share the screen width, and this count, not maxButtons, divides
            // the spare space below.
            int maxFareButtons = 4;

            Color borderColor = Color.Black;

            // Both start at 0 and are filled through the ref parameters of GetButtonHeightWidth,
            // from the display metrics and a count of six buttons.
            var buttonWidthHeight = 0;
            var fixedLeftRightMargin = 0;

            //Now to size the buttons for the layout we need to call FindViewById from an Activity
            AndroidCommon.GetButtonHeightWidth(displayMetrics,
                           maxButtons,
                           ref buttonWidthHeight,
                           ref fixedLeftRightMargin);

            //MID LEFT BUTTON
            var midLeftButtonLayout = FindViewById<LinearLayout>(Resource.Id.midLeftButton);
            // Minimum height is the button size plus 10, which covers its 5-pixel top and bottom
            // margins; a 150-pixel button gives a 160-pixel row.
            midLeftButtonLayout.SetMinimumHeight((buttonWidthHeight + 10));

            // One params object is shared by all four mid-row buttons, so a change to it alters
            // every one of them.
            var midButtonLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            //setting param options
            midButtonLayoutParams.LeftMargin = fixedLeftRightMargin;
            midButtonLayoutParams.RightMargin = fixedLeftRightMargin;
            midButtonLayoutParams.Width = buttonWidthHeight;
            midButtonLayoutParams.Height = buttonWidthHeight;
            midButtonLayoutParams.TopMargin = 5;
            midButtonLayoutParams.BottomMargin = 5;
            //now push it to the button
            
                  
            var bBack = FindViewById<ImageButton>(Resource.Id.btnBack);
            // Each image is passed through ResizeAndTint with the button size as both width and
            // height, and the black border colour fills the background.
            bBack.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.bActivityBackButton, ApplicationContext, Color.Gray, buttonWidthHeight, buttonWidthHeight, false));
            bBack.SetBackgroundColor(borderColor);
            bBack.LayoutParameters = midButtonLayoutParams;
            bBack.Click += (o, e) => { };


            var bQueue = FindViewById<ImageButton>(Resource.Id.btnQueue);
            bQueue.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.bActivityBackButton, ApplicationContext, Color.Gray, buttonWidthHeight, buttonWidthHeight, false));
            bQueue.SetBackgroundColor(borderColor);
            bQueue.LayoutParameters = midButtonLayoutParams;
            // Queue opens ProspectActivity with the same identifier string as both myWebGuid and
            // profileWebGuid, and with the profile type set to Mine.
            bQueue.Click += (e, o) => StartActivity(new Intent(ApplicationContext, typeof(Prospect.ProspectActivity))
                .PutExtra("myWebGuid", "B75E44E5-B626-4734-A2CA-0B43BF25BF65")
                          .PutExtra("profileWebGuid", "B75E44E5-B626-4734-A2CA-0B43BF25BF65")
                          .PutExtra("profileType", (int)Prospect.ProspectActivity.ProfileTypes.Mine));

            var bSettings = FindViewById<ImageButton>(Resource.Id.btnSettings);
            bSettings.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.bSettings, ApplicationContext, Color.Gray, buttonWidthHeight, buttonWidthHeight, false));
            bSettings.SetBackgroundColor(borderColor);
            bSettings.LayoutParameters = midButtonLayoutParams;
            bSettings.Click += (o, e) => { };
         
            var bCommission = FindViewById<ImageButton>(Resource.Id.btnCommission);
            bCommission.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.bCommission, ApplicationContext, Color.Gray, buttonWidthHeight, buttonWidthHeight, false));
            bCommission.SetBackgroundColor(borderColor);
            bCommission.LayoutParameters = midButtonLayoutParams;
            bCommission.Click += (e, o) => { };

            //Extra space for the buttons instead of the right hand side
            var extraSpace = (displayMetrics.WidthPixels - (maxFareButtons * buttonWidthHeight));

            // Spare width is the display width minus four buttons. When positive, it is split into
            // eight margins, one on each side of each button: 1080 - 4 × 200 = 280, and 280 / 8 =
            // 35 pixels. Integer division drops any remainder, and a zero or negative value is
            // used as the margin unchanged.
            if (extraSpace > 0)
            {
                extraSpace = extraSpace / (maxFareButtons * 2);    
            }
            
            
            //FARE NAVIGATION
            var farebuttonLayout = FindViewById<LinearLayout>(Resource.Id.fareLeftButton);
            // Same rule as the mid row: the button size plus 10 for the two 5-pixel margins.
            farebuttonLayout.SetMinimumHeight((buttonWidthHeight + 10));

            //now create and set up similar to above
            var fareButtonLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            // The mid row takes its margins from GetButtonHeightWidth, but the fare row uses the
            // spare width computed above. With 200-pixel buttons, four buttons plus eight 35-pixel
            // margins fill the full 1080 pixels.
            fareButtonLayoutParams.LeftMargin = extraSpace;
            fareButtonLayoutParams.RightMargin = extraSpace;
            fareButtonLayoutParams.Width = buttonWidthHeight;
            fareButtonLayoutParams.Height = buttonWidthHeight;
            fareButtonLayoutParams.TopMargin = 5;
            fareButtonLayoutParams.BottomMargin = 5;
            //now push it to the button

            var bPayFares = FindViewById<ImageButton>(Resource.Id.btnPayfare);
            bPayFares.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.bPayFare, ApplicationContext, Color.Gray, buttonWidthHeight, buttonWidthHeight, false));
            bPayFares.SetBackgroundColor(borderColor);
            bPayFares.LayoutParameters = fareButtonLayoutParams;
            bPayFares.Click += (e, o) => { };

            var bCurrentFarePayout = FindViewById<ImageButton>(Resource.Id.btnCurrentFarePayout);
            bCurrentFarePayout.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.bLocation, ApplicationContext, Color.Gray, buttonWidthHeight, buttonWidthHeight, false));
            bCurrentFarePayout.SetBackgroundColor(borderColor);
            bCurrentFarePayout.LayoutParameters = fareButtonLayoutParams;
            bCurrentFarePayout.Click += (e, o) => { };

            var bMessages = FindViewById<ImageButton>(Resource.Id.btnMessages);
            bMessages.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.bMail, ApplicationContext, Color.Gray, buttonWidthHeight, buttonWidthHeight, false));
            bMessages.SetBackgroundColor(borderColor);
            bMessages.LayoutParameters = fareButtonLayoutParams;
            bMessages.Click += (e, o) => { };

            var bMore = FindViewById<ImageButton>(Resource.Id.btnMore);
            bMore.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.bMore, ApplicationContext, Color.Gray, buttonWidthHeight, buttonWidthHeight, false));
            bMore.SetBackgroundColor(borderColor);
            bMore.LayoutParameters = fareButtonLayoutParams;
            bMore.Click += (e, o) => { };
        }

        #region Lifecycle
        protected override void OnResume()
        {
			if (_bannerad != null)
            {
			    _bannerad.Resume();
			}
			
			base.OnResume ();
		}
		protected override void OnPause()
		{
            // Pausing the banner along with the screen stops its work while the activity is
            // hidden, and OnResume restarts it.
            if (_bannerad != null)
            {
			    _bannerad.Pause();
			}
			base.OnPause();
		}
		protected override void OnDestroy()
		{
            // Raised before the banner is destroyed, so an OnCreate still waiting on the location
            // call stops when it resumes.
            destroyed = true;
            if (_bannerad != null)
            {
			    _bannerad.Destroy();
			}
			base.OnDestroy();
		}
        #endregion
    }
}
