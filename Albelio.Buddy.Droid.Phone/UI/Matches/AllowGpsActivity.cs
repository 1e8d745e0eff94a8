/*
 * Shows a map with markers for the people who let the user see their GPS position, plus the user's
 * own position. OnCreate reads the user's guid and ad-free flag from the intent, adds a banner
 * unless ad-free, then adds a map fragment and fills the title and navigation bar. The map work
 * runs later, in the fragment's created event: it fetches the allowed friends and marks each one,
 * then fetches the user's own position, marks it and moves the camera there. The pause, resume and
 * destroy overrides pass each lifecycle step on to the banner when one exists.
 */
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Droid.Phone.UI.Matches {
    [Activity(Label = "AllowGpsActivity", Theme = "@android:style/Theme.NoTitleBar" )]
    public class AllowGpsActivity : FragmentActivity {
        /// <summary>
        /// Parsed from the "myWebGuid" extra and used for both server lookups and the navigation
        /// bar; Guid.Parse throws if the extra is missing or not a GUID.
        /// </summary>
        Guid myWebGuid;

        /// <summary>
        /// Defaults to false when the extra is absent; when true, bannerad stays null, which is why
        /// every lifecycle override checks it first.
        /// </summary>
        bool adFree;
        AdView bannerad;

        protected override void OnCreate( Bundle bundle ) {
            base.OnCreate( bundle );

            Window.AddFlags( WindowManagerFlags.Fullscreen );
            SetContentView( Resource.Layout.AllowGps );

            myWebGuid = Guid.Parse( Intent.Extras.GetString( "myWebGuid" ) );
            adFree = Intent.Extras.GetBoolean( "adFree", false );

            if( !adFree ) {
                bannerad = AdMobWrapper.ConstructStandardBanner( this, AdSize.SmartBanner, "ca-app-pub-0000000000000000/0000000000" );
                AdMobWrapper.CustomBuild( bannerad );
                var ll = FindViewById<LinearLayout>( Resource.Id.adLayout );
                ll.AddView( bannerad );
            }

            EventsSupportMapFragment supportMapFragment = new EventsSupportMapFragment();
            // Commit schedules the add rather than running it at once.
            var fragmentTransaction = SupportFragmentManager.BeginTransaction();
            fragmentTransaction.Add( Resource.Id.Gps, supportMapFragment );
            fragmentTransaction.Commit();

            // The map is read once, when this handler runs; if it is null, neither the friend
            // markers nor the own position are added.
            supportMapFragment.OnCreatedEvent += async ( sender, args ) => {
                GoogleMap googleMap = supportMapFragment.Map;

                // NOTE - get all allow gps to show.
                var friends = await WebAPIContacter.GetAllowGps(myWebGuid);
                // A null or empty list adds no friend markers, but the own position below is still
                // fetched.
                if (googleMap != null && friends != null && friends.Count > 0) {
                    for (int i = 0; i < friends.Count; i++) {
                        AllowGps friend = friends[i];
                        MarkerOptions markerOptions = new MarkerOptions();
                        markerOptions.SetPosition( new LatLng( friend.Latitude, friend.Longitude ) );
                        markerOptions.SetTitle( friend.FirstName );
                        var marker = googleMap.AddMarker( markerOptions );
                        // Google Maps keeps one info window open at a time, so each call closes
                        // the previous one.
                        marker.ShowInfoWindow();
                    }
                }

                // NOTE - get my google.
                if( googleMap != null ) {
                    // Initializing the Maps API here comes before the camera position and
                    // CameraUpdateFactory calls below, which need it.
                    MapsInitializer.Initialize( this );

                    var builder = CameraPosition.InvokeBuilder();

                    // A failed lookup answers null: then the own marker and the camera move are skipped.
                    var gps = await WebAPIContacter.GetGps( myWebGuid );
                    if( gps == null )
                        return;

                    LatLng currentLocation = new LatLng( gps.Latitude, gps.Longitude );
                    builder.Target( currentLocation );
                    builder.Zoom( 18 );
                    // Zoom 18 is close street level; bearing 155 turns the camera to face 155
                    // degrees clockwise from north, so the map is drawn rotated.
                    builder.Bearing( 155 );
                    // Creates a CameraPosition from the builder
                    CameraPosition cameraPosition = builder.Build();

                    CameraUpdate cameraUpdate = CameraUpdateFactory.NewCameraPosition( cameraPosition );

                    MarkerOptions markerOptions = new MarkerOptions();
                    markerOptions.SetPosition( currentLocation );
                    markerOptions.SetTitle( "My Friendit Location" );
                    var marker = googleMap.AddMarker( markerOptions );
                    // This marker is added last, so its info window is the one left open.
                    marker.ShowInfoWindow();

                    // MoveCamera jumps to the position without animating.
                    googleMap.MoveCamera( cameraUpdate );
                }
            };

            TextView title = FindViewById<TextView>( Resource.Id.title );
            title.Text = "Allowed Gps";

            // The out value is not used on this screen.
            int navigationBarHeight = 0;
            NavigationBarCommon.LoadNavigationBar( this, myWebGuid, adFree, out navigationBarHeight );

            // Hidden whether or not any friends are found.
            var noDataView = FindViewById<LinearLayout>( Resource.Id.noDataView );
            noDataView.Visibility = ViewStates.Gone;
        }

        protected override void OnPause() {
            if( bannerad != null )
                bannerad.Pause();

            base.OnPause();
        }

        protected override void OnResume() {
            if( bannerad != null )
                bannerad.Resume();

            base.OnResume();
        }

        /// <summary>
        /// The banner is destroyed only if it was created, which happens only when the screen is not
        /// ad-free.
        /// </summary>
        protected override void OnDestroy() {
            if( bannerad != null )
                bannerad.Destroy();

            base.OnDestroy();
        }
    }
}
