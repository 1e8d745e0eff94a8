/*
 * Lists the user's matches and opens a chat with the one tapped. OnCreate sets up the optional
 * banner, title, navigation bar, a first-visit tutorial and the list view, but loads no data; each
 * OnResume calls DoFillAdapter, which fetches the matches in the background and swaps a new
 * adapter into the list on the UI thread. The tutorial is a chain of three dialogs, each OK saving
 * its own flag before opening the next. The row click handler reads from the adapter field, so it
 * depends on a load having completed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Droid.Phone.UI.Matches {
    [Activity(Label = "MatchesActivity", Theme = "@android:style/Theme.NoTitleBar" )]
    public class MatchesActivity : Activity {
        Guid myWebGuid;
        /// <summary>
        /// Null until the first successful load; each later load replaces it with a new adapter.
        /// </summary>
        MatchesAdapter adapter;
        ListView listView;

        bool adFree;
        AdView bannerad;

        protected override void OnCreate( Bundle bundle ) {
            base.OnCreate( bundle );
            Window.AddFlags( WindowManagerFlags.Fullscreen );
            SetContentView( Resource.Layout.Matches );

            myWebGuid = Guid.Parse( Intent.Extras.GetString( "myWebGuid" ) );
            adFree = Intent.Extras.GetBoolean( "adFree", false );

            if( !adFree ) {
                // Built with the application context here, while the map screen passes the
                // activity.
                bannerad = AdMobWrapper.ConstructStandardBanner( ApplicationContext, AdSize.SmartBanner, "ca-app-pub-0000000000000000/0000000000" );
                AdMobWrapper.CustomBuild( bannerad );
                var ll = FindViewById<LinearLayout>( Resource.Id.adLayout );
                ll.AddView( bannerad );
            }

            TextView title = FindViewById<TextView>( Resource.Id.title );
            title.Text = "Matches";

            int navigationBarHeight = 0;
            // This must run before the tutorial, because its out height sizes the dialog icons
            // below.
            NavigationBarCommon.LoadNavigationBar( this, myWebGuid, adFree, out navigationBarHeight );

            // NOTE - show on first instant
            Tutorial tutorial = TutorialHelper.CurrentTutorial;
            // Only MatchesUI is checked, so once the first OK is pressed the chain is not shown
            // again, even if a later dialog is closed without pressing OK and its flag stays
            // unset.
            if( tutorial.DoHelpFeatures && !tutorial.MatchesUI ) {
                AlertDialog builder = new AlertDialog.Builder( this ).Create();
                builder.SetIcon( AndroidCommon.ResizeAndTint( Resource.Drawable.info, this, Color.White, navigationBarHeight, navigationBarHeight, false ) );
                builder.SetTitle( "Matches" );
                builder.SetMessage( "This is where you will find a complete list of all your matches.  You can click on a match photo or name to go to their \"User Profile\". To remove a user, click on their profile and either \"Skip\" or \"Block\" them." );
                // Each OK sets its flag and saves before building the next dialog, so the flags
                // are stored in order: MatchesUI, then MatchesGeoEnable, then MatchesChat.
                builder.SetButton( "OK", ( object sender, DialogClickEventArgs e ) => {
                    tutorial.MatchesUI = true;
                    TutorialHelper.SaveTutorial();

                    AlertDialog builder2 = new AlertDialog.Builder( this ).Create();
                    builder2.SetIcon( AndroidCommon.ResizeAndTint( Resource.Drawable.addfriend, this, Color.White, navigationBarHeight, navigationBarHeight, false ) );
                    builder2.SetTitle( "Geo Enable" );
                    builder2.SetMessage( "This feature allows your friends to find your last location while using Friendit.  Once you have turned on \"Geo Enable\" your friends can see your location from the \"Geo Enabled Friends\" on the \"Settings Page\"." );
                    builder2.SetButton( "OK", ( object sender2, DialogClickEventArgs e2 ) => {
                        tutorial.MatchesGeoEnable = true;
                        TutorialHelper.SaveTutorial();

                        AlertDialog builder3 = new AlertDialog.Builder( this ).Create();
                        builder3.SetIcon( AndroidCommon.ResizeAndTint( Resource.Drawable.chat, this, Color.White, navigationBarHeight, navigationBarHeight, false ) );
                        builder3.SetTitle( "Chat" );
                        builder3.SetMessage( "This feature allows you to chat with matches and people that have nudged you.  If \"Chat\" is red you have new messages and if \"Chat\" is white, you have no new messages but can still send messages." );
                        builder3.SetButton( "OK", ( object sender3, DialogClickEventArgs e3 ) => {
                            tutorial.MatchesChat = true;
                            TutorialHelper.SaveTutorial();
                        } );
                        builder3.Show();
                    } );
                    builder2.Show();
                } );
                builder.Show();
            }

            var noDataView = FindViewById<LinearLayout>( Resource.Id.noDataView );
            noDataView.Visibility = ViewStates.Gone;
            listView = FindViewById<ListView>( Resource.Id.listView );
            // A fully transparent hint (alpha 0), so scrolling does not paint a solid background
            // behind the rows.
            listView.CacheColorHint = new Color( 0, 0, 0, 0 );
            // Attached before any adapter exists; rows only appear once a load sets one.
            listView.ItemClick += listView_ItemClick;
        }

        void DoFillAdapter() {
            // The continuation body runs outside the UI thread, so every view change in it is
            // posted through RunOnUiThread.
            WebAPIContacter.GetMatches( myWebGuid ).ContinueWith( ( result ) => {
                // result.Result is null if the request failed; the list then keeps what it showed.
                if( result.Result == null ) {
                    RunOnUiThread( () => Toast.MakeText( ApplicationContext, "Matches could not be loaded.", ToastLength.Long ).Show() );
                    return;
                }
                // A fresh adapter is built for each load instead of updating the old one.
                var matches = new MatchesAdapter( ApplicationContext, this, result.Result, myWebGuid, adFree );

                // The field is set with the list's adapter, so a click reads the rows shown.
                RunOnUiThread( () => {
                    listView.Adapter = adapter = matches;
                    adapter.NotifyDataSetChanged();
                } );
            } );
        }

        void listView_ItemClick( object sender, AdapterView.ItemClickEventArgs e ) {
            // The clicked position is mapped to the User shown in that row.
            User prospect = adapter.GetUserAtPosition( e.Position );
            // Both guids are passed as strings, along with the prospect's full name and the
            // ad-free flag, so the next screen can show or skip ads the same way.
            Intent messages = new Intent( ApplicationContext, typeof( Messages.MessagesActivity ) );
            messages.PutExtra( "myWebGuid", myWebGuid.ToString() );
            messages.PutExtra( "prospectWebGuid", prospect.WebGuid.ToString() );
            messages.PutExtra( "userName", prospect.GetFullName() );
            messages.PutExtra( "adFree", adFree );
            StartActivity( messages );
        }

        protected override void OnDestroy() {
            if( bannerad != null )
                bannerad.Destroy();

            base.OnDestroy();
        }

        protected override void OnResume() {
            if( bannerad != null )
                bannerad.Resume();

            base.OnResume();
            // The list reloads after base.OnResume on every return to this screen, for example
            // after leaving a chat.
            DoFillAdapter();
        }

        protected override void OnPause() {
            if( bannerad != null )
                bannerad.Pause();
            
            // The banner is paused before the base call, and resumed before it in OnResume.
            base.OnPause();
        }
    }
}
