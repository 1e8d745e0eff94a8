/*
 * Lets the user replace one of their photos with a picture from their Facebook profile-picture
 * album. OnCreate reads the caller's extras and adds a banner ad unless adFree is set. It then
 * opens a Facebook session with this activity as the status callback. Call requests the current
 * user, OnCompleted finds that user's profile album and fetches its photos, and each photo appends
 * a full-size URL and an icon URL to two parallel lists behind the grid. Tapping a cell asks for
 * confirmation, posts a Photo built from that position in both lists, and on success opens the
 * user's own profile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;
using Xamarin.Facebook;
using Xamarin.Facebook.Model;
using Org.Json;
using Android.Gms.Ads;
using Albelio.Buddy.Droid.Phone.UI.Settings;

namespace Albelio.Buddy.Droid.Phone.UI.Prospect
{
    /// <summary>
    /// Serves as its own Facebook session-status callback and me-request callback, so the login
    /// result, the user lookup and the album requests all come back to members of this instance.
    /// </summary>
    [Activity(Label = "UpdatePhotoActivity", Theme = "@android:style/Theme.NoTitleBar")]
    public class UpdatePhotoActivity : Activity, Session.IStatusCallback, Request.IGraphUserCallback
    {
        /// <summary>
        /// The user's id from the myWebGuid extra; it is set on every posted Photo and passed on as
        /// both viewer and profile id to ProspectActivity.
        /// </summary>
        private Guid myWebGuid;
        /// <summary>
        /// Stays null when adFree is set, which is why each lifecycle override checks it before
        /// forwarding Pause, Resume or Destroy.
        /// </summary>
        private AdView bannerad;
        private Boolean adFree;
        /// <summary>
        /// The photo slot being replaced; 0 is the profile photo, the only slot that also sends an
        /// icon URL. A missing photoNumber extra reads as 0 and so takes the profile-photo path.
        /// </summary>
        private int photoNumber;

        private ImageAdapter adapter;
        /// <summary>
        /// Parallel lists: index i of facebookPicturesIconStrings and index i of
        /// facebookPicturesPhoto describe the same Facebook photo, and the grid position the user
        /// taps indexes both.
        /// </summary>
        private List<String> facebookPicturesIconStrings;
        private List<String> facebookPicturesPhoto;
        private GridView gridview;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.UpdatePhotosGridView);

            // The intent must carry myWebGuid as a Guid string; Guid.Parse throws on a missing or
            // malformed value.
            this.myWebGuid = Guid.Parse(this.Intent.Extras.GetString("myWebGuid"));
            this.photoNumber = this.Intent.Extras.GetInt("photoNumber");

            this.adFree = this.Intent.Extras.GetBoolean("adFree", false);

            // With no adFree extra the default false applies, and a smart banner is built and
            // appended to the adsParent container.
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

            title.Text = "Update Photo";
            
            // Filled by LoadNavigationBar and later captured by the click handler, where it serves
            // as both width and height of the dialog icon.
            int navigationBarHeight = 0;

            NavigationBarCommon.LoadNavigationBar(this, myWebGuid, this.adFree, out navigationBarHeight);

            this.facebookPicturesIconStrings = new List<string>();
            this.facebookPicturesPhoto = new List<string>();

            List<String> permissions = new List<string>() { "user_photos", "email", "user_birthday", "user_location", "user_hometown" };

            // Passing true lets the SDK show its login UI. The login result returns through
            // OnActivityResult, and session state changes arrive in Call.
            Session.OpenActiveSession(this, true, permissions, this);

            gridview = this.FindViewById<GridView>(Resource.Id.gridview);
            // The adapter is built over the icon list, and OnCompleted appends to that list and
            // calls NotifyDataSetChanged after each photo, so the grid grows as photo responses
            // arrive.
            adapter = new ImageAdapter(this.ApplicationContext, facebookPicturesIconStrings);
            gridview.Adapter = adapter;
            // A new confirmation dialog is built on every tap, and args.Position from that tap is
            // captured for the OK handler.
            gridview.ItemClick += (sender, args) =>
                                      {

                                          AlertDialog echgMsgDialog = new AlertDialog.Builder(this).Create();
                                          echgMsgDialog.SetTitle("Update Photo");

                                          echgMsgDialog.SetIcon(
                                                  AndroidCommon.ResizeAndTint(Resource.Drawable.Icon, this,
                                                                              Color.White, navigationBarHeight,
                                                                              navigationBarHeight, false));

                                          echgMsgDialog.SetMessage("This will update your current photo with the selected photo.");
                                          
                                          // The handler is async: the button returns at once, and
                                          // the toast or navigation below runs only after
                                          // PostUpdatedPhoto has finished.
                                          echgMsgDialog.SetButton("OK", async (s, eg) =>
                                                 {
                                                     bool posted;
                                                     if (this.photoNumber == 0) //Profile Photo
                                                     {
                                                         Photo updatedPhoto = new Photo()
                                                             {
                                                                 WebGuid = this.myWebGuid,
                                                                 Order = this.photoNumber,
                                                                 Url = this.facebookPicturesPhoto[args.Position],
                                                                 UrlIcon = this.facebookPicturesIconStrings[args.Position]
                                                             };

                                                         posted = await WebAPIContacter.PostUpdatedPhoto(updatedPhoto);
                                                     }
                                                     else
                                                     {
                                                         // Any slot other than the profile photo sends only
                                                         // the full-size URL, with UrlIcon left null.
                                                         Photo updatedPhoto = new Photo()
                                                             {
                                                                 WebGuid = this.myWebGuid,
                                                                 Order = this.photoNumber,
                                                                 Url = this.facebookPicturesPhoto[args.Position],
                                                                 UrlIcon = null
                                                             };

                                                         posted = await WebAPIContacter.PostUpdatedPhoto(updatedPhoto);
                                                     }
                                                     // A failed upload (e.g. no network) keeps the grid open to try again.
                                                     if (!posted)
                                                     {
                                                         Toast.MakeText(this, "Photo not updated, please try again.", ToastLength.Long).Show();
                                                         return;
                                                     }

                                                     // Only a successful post leaves this page.
                                                     // ProspectActivity opens on the user's own profile,
                                                     // with the same guid as viewer and profile and
                                                     // profileType Mine. This activity is not finished,
                                                     // so it stays on the back stack.
                                                     Intent intent = new Intent(this.ApplicationContext, typeof(ProspectActivity));

                                                     intent.PutExtra("myWebGuid", this.myWebGuid.ToString());
                                                     intent.PutExtra("profileWebGuid", this.myWebGuid.ToString());
                                                     intent.PutExtra("profileType", (int)ProspectActivity.ProfileTypes.Mine);

                                                     this.StartActivity(intent);
                                                 });

                                          // Cancel only closes the dialog; nothing is posted.
                                          echgMsgDialog.SetButton2("Cancel", (s, eg) => {});
                                          echgMsgDialog.Show();
                                      };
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

        protected override void OnDestroy()
        {
            if (this.bannerad != null)
            {
                this.bannerad.Destroy();
            }

            base.OnDestroy();
        }

        /// <summary>
        /// Passes every result on to the active Facebook session, so the login started by
        /// OpenActiveSession can complete and report its new state to Call.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            Session.ActiveSession.OnActivityResult(this, requestCode, (int)resultCode, data);
        }

        /// <summary>
        /// Runs on each session state change. Only an opened session starts the me request, whose
        /// result lands in OnCompleted; other states and the exception argument are ignored.
        /// </summary>
        public void Call(Session session, SessionState p1, Java.Lang.Exception p2)
        {
            if (session.IsOpened)
            {
                Request.ExecuteMeRequestAsync(session, this);
            }
        }

        /// <summary>
        /// Chains two graph requests: user id + "/albums", then album id + "/photos" for each
        /// matching album. A null user ends the chain and leaves the grid empty.
        /// </summary>
        public void OnCompleted(IGraphUser user, Response p1)
        {
            if (user != null)
            {
                Session session = Session.ActiveSession;
                String graphPath = user.Id.ToString() + "/albums";
                var albumsCallback = new Action<Response>(albumsResponse =>
                    {
                        // A failed request (network error, expired token) leaves the grid as it is.
                        if (albumsResponse.Error != null)
                        {
                            return;
                        }
                        var albums = albumsResponse.GraphObject.InnerJSONObject.GetJSONArray("data");

                        for (int i = 0; i < albums.Length(); i++)
                        {
                            var album = albums.GetJSONObject(i);

                            // An album is read only when its name is Profile Pictures and its type
                            // is profile. Each match issues its own photos request, so several
                            // matches would all append to the same lists.
                            if (album.GetString("name") == "Profile Pictures" && album.GetString("type") == "profile")
                            {
                                Session photosSession = Session.ActiveSession;
                                String photosGraphPath = album.GetString("id") + "/photos";

                                var photosCallback = new Action<Response>(photosResponse =>
                                    {
                                        if (photosResponse.Error != null)
                                        {
                                            return;
                                        }
                                        // Each entry of data is one photo, and its images array
                                        // lists that picture at several widths, each with its own
                                        // source URL.
                                        var photos = photosResponse.GraphObject.InnerJSONObject.GetJSONArray("data");

                                        for (int j = 0; j < photos.Length(); j++)
                                        {
                                            var photo = photos.GetJSONObject(j);
                                            var images = photo.GetJSONArray("images");
                                            var iconImageUrl = String.Empty;
                                            // Starts at int.MaxValue so that the first image
                                            // always becomes the first icon candidate.
                                            var iconWidth = int.MaxValue;

                                            // The first image in array order narrower than 600
                                            // becomes the full photo. For widths 960, 720, 480,
                                            // 320 that is the 480 entry. If none is narrower,
                                            // the photo is skipped, icon included, so both lists
                                            // keep the same positions.
                                            for (int k = 0; k < images.Length(); k++)
                                            {

                                                var width = images.GetJSONObject(k).GetInt("width");

                                                if (width < 600)
                                                {
                                                    this.facebookPicturesPhoto.Add(images.GetJSONObject(k).GetString("source"));
                                                    break;
                                                }
                                            }
                                            // An unchanged photo count means nothing was added
                                            // above, so this photo gets no icon either and the
                                            // next photo is read.
                                            if (this.facebookPicturesPhoto.Count == this.facebookPicturesIconStrings.Count)
                                            {
                                                continue;
                                            }

                                            // Picks the narrowest image as the icon; the strict <
                                            // keeps the earlier entry when widths are equal. With
                                            // widths 960, 720, 480, 320 the candidate moves 960,
                                            // 720, 480, 320, and the 320 entry wins.
                                            for (int k = 0; k < images.Length(); k++)
                                            {
                                                var width = images.GetJSONObject(k).GetInt("width");

                                                if (width < iconWidth)
                                                {
                                                    iconWidth = width;
                                                    iconImageUrl = images.GetJSONObject(k).GetString("source");
                                                }
                                            }

                                            this.facebookPicturesIconStrings.Add(iconImageUrl);

                                            adapter.NotifyDataSetChanged();
                                        }
                                    });

                                Request.ExecuteGraphPathRequestAsync(photosSession, photosGraphPath, new RequestCallback(photosCallback));
                            }
                        }
                    });

                Request.ExecuteGraphPathRequestAsync(session, graphPath, new RequestCallback(albumsCallback));
            }
        }
    }
}
