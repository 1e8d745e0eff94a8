/*
 * Drives one profile screen in three modes chosen by the launching intent: stepping through
 * prospects, viewing one match, or viewing the user's own profile. OnCreate reads the extras,
 * wires the buttons, shows a first help tip, then loads the signed-in user into me and hands a
 * user to ShowProfile, which fills the text, calls ShowPhotos and loads the category list. The
 * tool buttons, the Report button and flings all pass through ShowTip first and do nothing while
 * profile is null. Skip, Block, Add and Nudge end in PutMatchAndGoOn, which records the choice and
 * fetches the next prospect, while Reverse walks back through earlier users using reverseRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Droid.Phone.UI.Async;
using Albelio.Buddy.Droid.Phone.UI.Categories;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Droid.Phone.UI.Prospect
{
    /// <summary>
    /// The main screen: prospects after sign-in, a match's profile, or the user's own profile. It
    /// expects extras "myWebGuid", "profileWebGuid" (empty for the user himself), "profileType"
    /// and "adFree".
    /// </summary>
    [Activity(Label = "@string/ApplicationName", Theme = "@android:style/Theme.NoTitleBar")]
    public class ProspectActivity : Activity, GestureDetector.IOnGestureListener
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

        /// <summary>
        /// Parsed from string extras in OnCreate; Guid.Parse throws when an extra is missing or
        /// malformed, so a caller must put both, even when profileWebGuid is not used.
        /// </summary>
        Guid myWebGuid;
        Guid profileWebGuid;
        /// <summary>
        /// Selects which buttons are hidden, which tip shows first, where the first profile comes
        /// from, and whether acting on a profile closes the screen.
        /// </summary>
        ProfileTypes profileType;
        bool adFree;
        /// <summary>
        /// Created only when not ad-free, so every lifecycle override checks it for null.
        /// </summary>
        AdView bannerad;
        /// <summary>
        /// Filled by LoadNavigationBar and reused as the pixel size of the tool-button icons and
        /// the tip icons.
        /// </summary>
        int navigationBarHeight;
        GestureDetector gestureDetector;

        /// <summary>
        /// The signed-in user, null until the first await in OnCreate completes; its
        /// SearchingWebGuid is the search that every GetAMatch call uses.
        /// </summary>
        User me;
        /// <summary>
        /// The user shown; null when no prospect is left, and then the buttons do nothing.
        /// </summary>
        User profile;
        /// <summary>
        /// The row GetLastUserByRow answers at the next Reverse; any other action starts again at 0.
        /// </summary>
        int reverseRow;
        /// <summary>
        /// Photo slot shown large: a key of profile.Photos, or 0 when the profile has no photos.
        /// </summary>
        int mainPhotoNumber;
        /// <summary>
        /// Indexed by photo slot, cleared for each new profile and handed to the bitmap loader with
        /// the slot number, so MainImageView_Click can read the bitmap for the current slot.
        /// </summary>
        Bitmap[] photoBitmaps = new Bitmap[5];
        /// <summary>
        /// Made once and reused for every slot without a photo, for every profile shown.
        /// </summary>
        Bitmap placeHolder;

        ImageView mainImageView;
        /// <summary>
        /// Four thumbnails; each records in OriginalPosition the photo slot it currently shows.
        /// </summary>
        ProspectImageView[] thumbnails;
        TextView nameTextView;
        ListView similarListView;

        /// <summary>
        /// Everything before the first await runs at once, so views, buttons and the first tip are
        /// ready before any network call; profile stays null until ShowProfile runs, so taps in
        /// that gap are ignored.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.ProspectLayout);

            myWebGuid = Guid.Parse(Intent.Extras.GetString("myWebGuid"));
            profileWebGuid = Guid.Parse(Intent.Extras.GetString("profileWebGuid"));
            profileType = (ProfileTypes)Intent.Extras.GetInt("profileType");
            adFree = Intent.Extras.GetBoolean("adFree", false);

            if (!adFree)
            {
                bannerad = AdMobWrapper.ConstructStandardBanner(ApplicationContext, AdSize.SmartBanner, "ca-app-pub-0000000000000000/0000000000");
                AdMobWrapper.CustomBuild(bannerad);
                FindViewById<LinearLayout>(Resource.Id.linearLayoutProspectAds).AddView(bannerad);
            }

            NavigationBarCommon.LoadNavigationBar(this, myWebGuid, adFree, out navigationBarHeight);
            gestureDetector = new GestureDetector(this);
            placeHolder = AndroidCommon.CopyDrawableToBitmap(Resources, Resource.Drawable.blackprofiledark);

            nameTextView = FindViewById<TextView>(Resource.Id.nameTextView);
            similarListView = FindViewById<ListView>(Resource.Id.listView);
            mainImageView = FindViewById<ImageView>(Resource.Id.prospectImageView);
            mainImageView.Click += MainImageView_Click;
            thumbnails = new[] { Resource.Id.prospectImageView1, Resource.Id.prospectImageView2, Resource.Id.prospectImageView3, Resource.Id.prospectImageView4 }
                .Select(id => new ProspectImageView { ImageView = FindViewById<ImageView>(id) }).ToArray();
            foreach (ProspectImageView thumbnail in thumbnails)
            {
                // Each handler captures its own thumbnail and reads OriginalPosition at tap time,
                // so it follows whatever slot the latest ShowPhotos gave it, not the slot at
                // wiring time.
                ProspectImageView tapped = thumbnail;
                tapped.ImageView.Click += delegate
                {
                    mainPhotoNumber = tapped.OriginalPosition;
                    ShowPhotos();
                };
            }

            // Each button gets a gray icon sized to the navigation bar and runs its action only
            // after the profile and tip checks in SetToolButton.
            SetToolButton(Resource.Id.imageButtonSkip, Resource.Drawable.forward18, t => t.Skip, t => t.Skip = true, Tutorial.Skip_TITLE, Tutorial.Skip_MESSAGE, Skip);
            SetToolButton(Resource.Id.imageButtonBlock, Resource.Drawable.close19, t => t.Block, t => t.Block = true, Tutorial.Block_TITLE, Tutorial.Block_MESSAGE, Block);
            SetToolButton(Resource.Id.imageButtonAdd, Resource.Drawable.plusw24, t => t.Add, t => t.Add = true, Tutorial.Add_TITLE, Tutorial.Add_MESSAGE, Add);
            SetToolButton(Resource.Id.imageButtonNudge, Resource.Drawable.hand32, t => t.Nudge, t => t.Nudge = true, Tutorial.Nudge_TITLE, Tutorial.Nudge_MESSAGE, Nudge);
            SetToolButton(Resource.Id.imageButtonReverse, Resource.Drawable.refresh62, t => t.Reverse, t => t.Reverse = true, Tutorial.Reverse_TITLE, Tutorial.Reverse_MESSAGE, Reverse);
            FindViewById<Button>(Resource.Id.buttonReport).Click += delegate
            {
                // Same gate as the tool buttons: no profile, or a tip shown just now, ends the
                // tap.
                if (profile == null || ShowTip(t => t.Report, t => t.Report = true, Resource.Drawable.book135, Tutorial.Report_TITLE, Tutorial.Report_MESSAGE))
                    return;
                AlertDialog alert = new AlertDialog.Builder(this).Create();
                alert.SetTitle("Report");
                alert.SetMessage("Report " + profile.FirstName + " to the moderators?");
                // The report is sent only on confirmation, and the toast appears after the awaited
                // call.
                alert.SetButton("Report", async (s, ev) =>
                {
                    await WebAPIContacter.PutReportUsers(profile.WebGuid);
                    Toast.MakeText(ApplicationContext, "Reported, thank you.", ToastLength.Short).Show();
                });
                alert.SetButton2("Cancel", (s, ev) => { });
                alert.Show();
            };

            // A match offers Skip, Block and Nudge; the user's own profile offers only its photos.
            if (profileType != ProfileTypes.Prospect)
            {
                FindViewById<View>(Resource.Id.imageButtonAdd).Visibility = ViewStates.Gone;
                FindViewById<View>(Resource.Id.imageButtonReverse).Visibility = ViewStates.Gone;
            }
            // Mine passes both checks, so it loses Add and Reverse above and then the rest of the
            // toolbar and Report here.
            if (profileType == ProfileTypes.Mine)
            {
                FindViewById<View>(Resource.Id.linearLayoutBottomToolBar).Visibility = ViewStates.Gone;
                FindViewById<View>(Resource.Id.buttonReport).Visibility = ViewStates.Gone;
            }

            // One tip per mode appears on opening, and only while help is on and that tip is not
            // yet flagged as seen.
            switch (profileType)
            {
                case ProfileTypes.Prospect:
                    ShowTip(t => t.ProspectUI, t => t.ProspectUI = true, Resource.Drawable.socialnetwork14, Tutorial.ProspectUI_TITLE, Tutorial.ProspectUI_MESSAGE);
                    break;
                case ProfileTypes.Match:
                    ShowTip(t => t.MatchesProfileUI, t => t.MatchesProfileUI = true, Resource.Drawable.info, Tutorial.MatchesProfileUI_TITLE, Tutorial.MatchesProfileUI_MESSAGE);
                    break;
                case ProfileTypes.Mine:
                    ShowTip(t => t.MyProfileUI, t => t.MyProfileUI = true, Resource.Drawable.socialnetwork14, Tutorial.MyProfileUI_TITLE, Tutorial.MyProfileUI_MESSAGE);
                    break;
            }

            // me must be loaded first because the prospect case searches with me.SearchingWebGuid
            // and Mine shows me itself; the viewer's guid is the second argument of GetAUser.
            me = await WebAPIContacter.GetAUser(myWebGuid, myWebGuid);
            switch (profileType)
            {
                case ProfileTypes.Prospect:
                    // Push registration happens only in prospect mode.
                    RegisterForPushMessages();
                    // GetAMatch may answer null, which ShowProfile shows as the empty state.
                    await ShowProfile(await WebAPIContacter.GetAMatch(myWebGuid, me.SearchingWebGuid));
                    break;
                case ProfileTypes.Match:
                    await ShowProfile(await WebAPIContacter.GetAUser(profileWebGuid, myWebGuid));
                    break;
                case ProfileTypes.Mine:
                    await ShowProfile(me);
                    break;
            }
        }

        /// <summary>
        /// Asks the messaging service for a registration id, which is stored with the user's
        /// settings; a pushed message is shown to the user.
        /// </summary>
        void RegisterForPushMessages()
        {
            // The handlers are static members of the service, so each later registration replaces
            // the ones set here.
            DroidIntentService.HandleRegistration = async (sender, e) =>
            {
                UserSettings settings = await WebAPIContacter.GetUserSettings(myWebGuid);
                // The registration id arrives as an extra on the intent passed as sender and is
                // saved with the device model into the settings fetched just before.
                settings.Token = ((Intent)sender).GetStringExtra("registration_id");
                settings.AndroidDevice = Build.Model;
                WebAPIContacter.PutUserSettings(settings);
            };
            DroidIntentService.HandleMessage = (sender, e) =>
            {
                string message = ((Intent)sender).GetStringExtra("message");
                // A toast must be shown from the UI thread and this handler is called by the
                // service, so the toast is posted through RunOnUiThread.
                RunOnUiThread(() => Toast.MakeText(ApplicationContext, message, ToastLength.Long).Show());
            };

            // Registration starts with a service intent carrying the sender extra; the answer
            // comes back through HandleRegistration.
            Intent register = new Intent("com.google.android.c2dm.intent.REGISTER");
            register.PutExtra("sender", "friendit-push");
            StartService(register);
        }

        /// <summary>
        /// With help on, the first tap of a button shows its tip and marks it instead of acting.
        /// </summary>
        void SetToolButton(int id, int icon, Func<Tutorial, bool> seen, Action<Tutorial> markSeen, string title, string message, Func<Task> action)
        {
            // The profile check runs at tap time, so buttons wired in OnCreate stay idle until the
            // first profile arrives.
            ImageButton button = FindViewById<ImageButton>(id);
            button.SetImageDrawable(AndroidCommon.ResizeAndTint(icon, ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
            button.Click += async delegate
            {
                if (profile == null || ShowTip(seen, markSeen, icon, title, message))
                    return;
                await action();
            };
        }

        /// <summary>
        /// Shows a help tip when help is on and it was not seen yet; true when it was shown.
        /// </summary>
        bool ShowTip(Func<Tutorial, bool> seen, Action<Tutorial> markSeen, int icon, string title, string message)
        {
            Tutorial tutorial = TutorialHelper.CurrentTutorial;
            // Returns false without a dialog when help is off or the tip is flagged, so the caller
            // goes on with its action.
            if (!tutorial.DoHelpFeatures || seen(tutorial))
                return false;
            AlertDialog alert = new AlertDialog.Builder(this).Create();
            alert.SetIcon(AndroidCommon.ResizeAndTint(icon, this, Color.White, navigationBarHeight, navigationBarHeight, false));
            alert.SetTitle(title);
            alert.SetMessage(message);
            // The flag is set and saved only from OK, so a tip dismissed another way shows again
            // at the next tap and holds back that action once more.
            alert.SetButton("OK", (s, ev) =>
            {
                markSeen(tutorial);
                TutorialHelper.SaveTutorial();
            });
            alert.Show();
            return true;
        }

        async Task ShowProfile(User user)
        {
            // profile is set before any await, so the buttons see the new user, or null, at once.
            profile = user;
            // A slot's entry stays null until this user's photo for it loads, so the swap screen
            // cannot open with the previous user's bitmap.
            Array.Clear(photoBitmaps, 0, photoBitmaps.Length);
            if (profile == null)
            {
                nameTextView.Text = "There is no one left to show.  Try changing your \"Settings\" or \"Search For Categories\".";
                mainImageView.SetImageBitmap(null);
                foreach (ProspectImageView thumbnail in thumbnails)
                    thumbnail.ImageView.Visibility = ViewStates.Gone;
                similarListView.Adapter = new AlertListViewAdapter(this, new string[0]);
                return;
            }

            // City and state are joined only where present: a city with no state gives just the
            // city, and both empty give an empty line.
            string place = string.Join(", ", new[] { profile.City, profile.State }.Where(s => !string.IsNullOrEmpty(s)));
            nameTextView.Text = profile.GetFullName() + ", " + GetAge(profile.Birthday) + "\n" + place + "\n" + profile.About;
            // Lowest photo key, or 0 when Photos is empty: keys {2, 4} start on slot 2.
            mainPhotoNumber = profile.Photos.Keys.DefaultIfEmpty(0).Min();
            ShowPhotos();

            // The own profile lists the user's categories, any other lists those shared with the
            // viewer; a null answer becomes an empty list.
            List<string> categories = profileType == ProfileTypes.Mine
                ? await WebAPIContacter.GetMyCategories(myWebGuid)
                : await WebAPIContacter.GetSimilar(myWebGuid, profile.WebGuid);
            similarListView.Adapter = new AlertListViewAdapter(this, categories ?? new List<string>());
        }

        /// <summary>
        /// The main photo, then up to four thumbnails of the others in slot order.
        /// </summary>
        void ShowPhotos()
        {
            // A slot without a photo shows the placeholder; otherwise the loader fetches the URL
            // into the main view and the slot's entry of photoBitmaps.
            if (profile.Photos.ContainsKey(mainPhotoNumber))
                BitmapWorkerTaskUrlConcurrency.LoadBitmap(profile.Photos[mainPhotoNumber], mainImageView, placeHolder, photoBitmaps, mainPhotoNumber);
            else
                mainImageView.SetImageBitmap(placeHolder);

            // Keys {0, 2, 3} with main 2 give others [0, 3]: thumbnails one and two show slots 0
            // and 3 and the last two are hidden; tapping the first makes 0 main and the row
            // becomes [2, 3].
            List<int> others = profile.Photos.Keys.Where(k => k != mainPhotoNumber).OrderBy(k => k).Take(thumbnails.Length).ToList();
            for (int i = 0; i < thumbnails.Length; i++)
            {
                ProspectImageView thumbnail = thumbnails[i];
                if (i < others.Count)
                {
                    thumbnail.OriginalPosition = others[i];
                    thumbnail.ImageView.Visibility = ViewStates.Visible;
                    BitmapWorkerTaskUrlConcurrency.LoadBitmap(profile.Photos[others[i]], thumbnail.ImageView, placeHolder, photoBitmaps, others[i]);
                }
                else
                    thumbnail.ImageView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Year difference, less one when this year's birthday is still ahead: with a birthday
        /// later in the year than today and a 30-year difference the answer is 29; a birthday
        /// falling today gives the full 30.
        /// </summary>
        static int GetAge(DateTime birthday)
        {
            DateTime today = DateTime.Today;
            int age = today.Year - birthday.Year;
            if (birthday.Date > today.AddYears(-age))
                age--;
            return age;
        }

        /// <summary>
        /// On the user's own profile, the main photo opens the swap screen for its slot.
        /// </summary>
        void MainImageView_Click(object sender, EventArgs e)
        {
            // Only the own profile opens the swap screen, and only once the slot's bitmap has
            // loaded; it is sent as JPEG bytes at quality 80 with scale 1, so unscaled.
            Bitmap bitmap = photoBitmaps[mainPhotoNumber];
            if (profileType != ProfileTypes.Mine || bitmap == null)
                return;
            Intent intent = new Intent(ApplicationContext, typeof(PhotoActivity));
            intent.PutExtra("myWebGuid", myWebGuid.ToString());
            intent.PutExtra("photoNumber", mainPhotoNumber);
            intent.PutExtra("bitmapData", AndroidCommon.BitmapToByteArray(bitmap, 80, 1f));
            intent.PutExtra("adFree", adFree);
            StartActivity(intent);
        }

        /// <summary>
        /// Skip, Block and Add differ only in the two flags sent: Skip is no, Block is no and
        /// blocked, Add is yes.
        /// </summary>
        Task Skip()
        {
            return PutMatchAndGoOn(false, false);
        }

        Task Block()
        {
            return PutMatchAndGoOn(false, true);
        }

        Task Add()
        {
            return PutMatchAndGoOn(true, false);
        }

        async Task Nudge()
        {
            // A nudge is a yes with a nudge posted first; the nudge is awaited before the match is
            // put.
            await WebAPIContacter.PostNudge(new Nudge { WebGuid = profile.WebGuid, Count = 1 });
            await PutMatchAndGoOn(true, false);
        }

        /// <summary>
        /// Records the choice, then shows the next prospect; a match's profile closes instead.
        /// </summary>
        async Task PutMatchAndGoOn(bool yes, bool blocked)
        {
            // profile is read here, before the next user replaces it.
            await WebAPIContacter.PutMatch(new Match { WebGuid = myWebGuid, ProspectGuid = profile.WebGuid, YesNoValue = yes, Blocked = blocked });
            // Any choice restarts the reverse walk, so the next Reverse asks for row 0 again.
            reverseRow = 0;
            if (profileType == ProfileTypes.Match)
                Finish();
            else
                await ShowProfile(await WebAPIContacter.GetAMatch(myWebGuid, me.SearchingWebGuid));
        }

        /// <summary>
        /// Shows the user acted on before, one row further back at each tap.
        /// </summary>
        async Task Reverse()
        {
            // Taps ask rows 0, 1, 2 in turn, since reverseRow grows by one only when a user is
            // found; Guid.Empty means no such row and leaves reverseRow unchanged.
            Guid last = await WebAPIContacter.GetLastUserByRow(myWebGuid, reverseRow);
            if (last == Guid.Empty)
            {
                Toast.MakeText(ApplicationContext, "There is no one further back.", ToastLength.Short).Show();
                return;
            }
            reverseRow++;
            await ShowProfile(await WebAPIContacter.GetAUser(last, myWebGuid));
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // The detector sees every touch first; only what it does not handle reaches the base
            // Activity.
            return gestureDetector.OnTouchEvent(e) || base.OnTouchEvent(e);
        }

        #region GestureDetector.IOnGestureListener Members

        /// <summary>
        /// Swipe left blocks, swipe right adds.
        /// </summary>
        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            // The own profile has no swipe actions, and with no profile the fling is left
            // unhandled.
            if (profile == null || profileType == ProfileTypes.Mine)
                return false;
            // Only horizontal positions decide: ending left of the start blocks, anything else, an
            // equal x included, adds; each path shows its own tip first.
            if (e2.GetX() < e1.GetX())
            {
                if (!ShowTip(t => t.SwipeLeftBlock, t => t.SwipeLeftBlock = true, Resource.Drawable.onew53, Tutorial.SwipeLeftBlock_TITLE, Tutorial.SwipeLeftBlock_MESSAGE))
                    Block();
            }
            else if (!ShowTip(t => t.SwipeRightAdd, t => t.SwipeRightAdd = true, Resource.Drawable.onew54, Tutorial.SwipeRightAdd_TITLE, Tutorial.SwipeRightAdd_MESSAGE))
                Add();
            return true;
        }

        public bool OnDown(MotionEvent e)
        {
            // Claiming the down event lets the rest of the gesture reach the detector, which
            // OnFling relies on.
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return false;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return false;
        }

        #endregion

        protected override void OnPause()
        {
            // bannerad is null when ad-free, so the banner is paused only when one exists.
            if (bannerad != null)
                bannerad.Pause();
            base.OnPause();
        }

        /// <summary>
        /// me is null until OnCreate's first fetch finishes, and while it is null the refetch below
        /// is skipped.
        /// </summary>
        protected override async void OnResume()
        {
            if (bannerad != null)
                bannerad.Resume();
            base.OnResume();
            // Nobody was left to show: the search may have changed meanwhile, so ask again.
            if (profileType == ProfileTypes.Prospect && me != null && profile == null)
                await ShowProfile(await WebAPIContacter.GetAMatch(myWebGuid, me.SearchingWebGuid));
        }

        protected override void OnDestroy()
        {
            // The banner is destroyed only when one was created.
            if (bannerad != null)
                bannerad.Destroy();
            base.OnDestroy();
        }
    }
}
