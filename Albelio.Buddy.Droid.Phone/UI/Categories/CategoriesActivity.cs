/*
 * Shows one level of the category tree as a checkable list, and lets the user drill down, clear
 * everything, or change which leaf categories are selected. OnCreate reads the level, parent id,
 * user Guid, title and ad setting from the intent extras. It builds the navigation bar, the
 * optional banner and the one-time help dialog, then awaits the categories for that parent and
 * binds them to a CategoriesAdapter. Tapping a row with children starts another instance of this
 * activity one type deeper, while tapping a leaf toggles it and records it in updateableCategories
 * through CheckCategory. OnPause sends that pending list to the server and empties it, so each
 * level saves its own changes whenever it is left or covered.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Droid.Phone.UI.Categories
{
    //This is a common UI for every category level
    [Activity(Label = "CategoriesActivity", Theme = "@android:style/Theme.NoTitleBar")]
    public class CategoriesActivity : Activity
    {
        /// <summary>
        /// Serves the list rows; its OnCheckedCategory callback is pointed at CheckCategory only
        /// after the data has loaded.
        /// </summary>
        CategoriesAdapter adapter;
        Category.CategoryType categoryType;
        /// <summary>
        /// Id of the category whose children are listed; it reads as 0 when the extra is absent,
        /// which is the value the clear action sends for the top level.
        /// </summary>
        int parentId;
        System.Guid myWebGuid;
        List<Category> getCategories;
        /// <summary>
        /// Leaf categories toggled since the last save; it stays null until the await in OnCreate
        /// completes, which is why UpdateCategories checks for null.
        /// </summary>
        List<Category> updateableCategories;
        bool adFree;

        /// <summary>
        /// Left null when adFree is set, so the lifecycle overrides test it before pausing,
        /// resuming or destroying.
        /// </summary>
        Android.Gms.Ads.AdView bannerad;

        protected override async void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            this.Window.AddFlags(WindowManagerFlags.Fullscreen);
            // Missing int extras read as 0; myWebGuid must be a parseable Guid string, or
            // Guid.Parse throws and the screen does not open.
            categoryType = (Category.CategoryType)Intent.Extras.GetInt("categoryType");
            parentId = Intent.Extras.GetInt("parentId");
            myWebGuid = System.Guid.Parse(Intent.Extras.GetString("myWebGuid"));

            SetContentView(Resource.Layout.Categories);
            adFree = Intent.Extras.GetBoolean("adFree", false);

            if (!adFree)
            {
                bannerad = AdMobWrapper.ConstructStandardBanner(this, Android.Gms.Ads.AdSize.SmartBanner, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
                AdMobWrapper.CustomBuild(this.bannerad);
                var bannerContainer = FindViewById<LinearLayout>(Resource.Id.bannerContainer);
                bannerContainer.AddView(bannerad);
            }

            TextView txtTitle = FindViewById<TextView>(Resource.Id.lblTitle);
            txtTitle.Text = Intent.Extras.GetString("title");

            int navBarImageSize = 0;
            // navBarImageSize comes back from the shared navigation bar and sizes every icon on
            // this screen, as well as the content bar's minimum height.
            NavigationBarCommon.LoadNavigationBar(this, myWebGuid, adFree, out navBarImageSize);

            //Setting property

            //Deciding horizontal margin of images
            int buttonCount = 2;
            Android.Graphics.Color clrBlack = Android.Graphics.Color.Black;
            Android.Util.DisplayMetrics metrics = Resources.DisplayMetrics;

            var tutorial = TutorialHelper.CurrentTutorial;
            // The help dialog keeps appearing until the user presses OK, because only that handler
            // sets CategoriesUI and saves the tutorial state; dismissing it any other way shows it
            // again next time.
            if (tutorial.DoHelpFeatures && !tutorial.CategoriesUI)
            {
                var helpAlert = new Android.App.AlertDialog.Builder(this).Create();
                helpAlert.SetIcon(AndroidCommon.ResizeAndTint(
                Resource.Drawable.help,
                this,
                Android.Graphics.Color.White,
                navBarImageSize,
                navBarImageSize,
                false)
                );
                helpAlert.SetTitle("My Categories");
                helpAlert.SetMessage("These are your categories that people will use to search for you.  Only use the categories that you wish to be found with. You can clear out \"My Categories\" with the \"Trash\" icon anytime you want to start fresh.");
                helpAlert.SetButton("OK", delegate
                {
                    tutorial.CategoriesUI = true;
                    TutorialHelper.SaveTutorial();
                });
                helpAlert.Show();
            }

            // Free width is split into a left and a right margin per button. With a 1080 px screen
            // and 120 px icons, 1080 - 240 = 840, and 840 / 4 = 210 px on each side, so the two
            // buttons span the full width. Only a positive leftover is divided.
            int buttonMargin = metrics.WidthPixels - (buttonCount * navBarImageSize);
            if (buttonMargin > 0)
                buttonMargin = buttonMargin / (buttonCount * 2);
            //Setting layout propert for horizontal margin
            LinearLayout lytContent = FindViewById<LinearLayout>(Resource.Id.lytContent);
            // The extra 10 px matches the 5 px top and bottom margins set below.
            lytContent.SetMinimumHeight(navBarImageSize + 10);
            LinearLayout.LayoutParams imgParam =
            new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            imgParam.LeftMargin = buttonMargin;
            imgParam.RightMargin = buttonMargin;
            imgParam.Width = navBarImageSize;
            imgParam.Height = navBarImageSize;
            imgParam.TopMargin = 5;
            imgParam.BottomMargin = 5;

            ImageButton back = FindViewById<ImageButton>(Resource.Id.NavigationBack);
            back.SetImageDrawable(AndroidCommon.ResizeAndTint(
            Resource.Drawable.logoBack,
            ApplicationContext,
            Android.Graphics.Color.Gray,
            navBarImageSize,
            navBarImageSize,
            false)
            );
            back.SetBackgroundColor(clrBlack);
            // Back and clear share the same layout params object, so they keep identical size and
            // margins.
            back.LayoutParameters = imgParam;
            back.Click += delegate
            {
                // Finishing returns to the previous level, and the pause this triggers also
                // uploads any pending selections.
                Finish();
            };

            ImageButton clear = FindViewById<ImageButton>(Resource.Id.NavigationClear);
            clear.SetImageDrawable(AndroidCommon.ResizeAndTint(
            Resource.Drawable.clear,
            ApplicationContext,
            Android.Graphics.Color.Gray,
            navBarImageSize,
            navBarImageSize,
            false)
            );
            clear.SetBackgroundColor(clrBlack);
            clear.LayoutParameters = imgParam;
            clear.Click += delegate
            {
                var alert = new Android.App.AlertDialog.Builder(this).Create();
                alert.SetTitle("Clear Categories");
                alert.SetMessage("This will clear all of your categories and sub categories.");
                alert.SetButton("Cancel", delegate
                {
                    return;
                });
                alert.SetButton2("OK", async delegate
                {
                    // This call is not awaited, so the search screen can open before the delete
                    // has finished on the server. It always clears the top-level type, whatever
                    // categoryType this screen shows.
                    WebAPIContacter.DeleteCategories(myWebGuid, Category.CategoryType.Category);
                    //We need to send them back to the findsy screen with categories to search for
                    var intentAsk = new Intent(ApplicationContext, typeof(SearchingCategoriesActivity));
                    intentAsk.PutExtra("myWebGuid", myWebGuid.ToString());
                    // The search screen opens at the top level, with parent id 0.
                    intentAsk.PutExtra("categoryType", (int)(Category.CategoryType.Category));
                    intentAsk.PutExtra("parentId", 0);
                    intentAsk.PutExtra("title", "Search For Categories");
                    intentAsk.PutExtra("adFree", adFree);
                    // The user is fetched only to forward SearchingWebGuid to the search screen;
                    // if it comes back null, this screen stays.
                    var user = await WebAPIContacter.GetAUser(myWebGuid, myWebGuid);
                    if (user == null) return;
                    intentAsk.PutExtra("searchingWebGuid", user.SearchingWebGuid.ToString());
                    StartActivity(intentAsk);
                    Finish();
                });

                //showing the alert built
                alert.Show();
            };


            // The await lets the navigation buttons work while the list loads; a null result
            // becomes an empty list so the adapter never receives null.
            getCategories = await WebAPIContacter.GetCategories(parentId, categoryType, myWebGuid) ?? new List<Category>();
            //Remove gender to prevent a person from selecting it (I know people could do that with the webservices, but it's on the client, so the client has to respect it)
            if (this.getCategories != null && this.getCategories.Count > 0)
            {
                // The match is made case-insensitive by lowering the name, and Find returns only
                // the first match, so at most one entry named gender is removed.
                Category removeCat = getCategories.Find(x => x.Name.ToLower() == "gender");
                if (removeCat != null)
                {
                    getCategories.Remove(removeCat);
                }
            }
            adapter = new CategoriesAdapter(this, this.getCategories);
            ListView listView = this.FindViewById<ListView>(Resource.Id.categoryListView);
            // A transparent cache color hint keeps the list from drawing a solid background behind
            // rows while scrolling.
            listView.CacheColorHint = new Android.Graphics.Color(0, 0, 0, 0);
            listView.Adapter = adapter;
            listView.ItemClick += listView_ItemClick;
            updateableCategories = new List<Category>();
            // The callback is wired last, so toggles start being recorded only once
            // updateableCategories exists.
            adapter.OnCheckedCategory = CheckCategory;
        }

        /// <summary>
        /// Records a toggled category once. If the list already contains it, the entry with the
        /// same Id is overwritten, so repeated taps on one category leave a single entry carrying
        /// its latest IsChecked value.
        /// </summary>
        private void CheckCategory(object sender, EventArgs args)
        {
            Category category = sender as Category;
            if (!updateableCategories.Contains(category))
                updateableCategories.Add(sender as Category);
            else
            {
                int index = updateableCategories.FindIndex(x => x.Id == category.Id);
                updateableCategories[index] = category;
            }
        }


        private void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Categories with children navigate instead of toggling, so only leaves can be
            // selected from this screen.
            var tappedCategory = adapter[e.Position];
            if (tappedCategory.HasChild)
            {
                // Starting the child pauses this activity, which sends this level's pending
                // changes before the child loads.
                var intent = new Intent(ApplicationContext, typeof(CategoriesActivity));
                intent.PutExtra("myWebGuid", myWebGuid.ToString());
                intent.PutExtra("parentId", tappedCategory.Id);
                intent.PutExtra("title", tappedCategory.Name);
                intent.PutExtra("adFree", adFree);
                // A child screen gets the next type along: Category, then SubCategory, SubSubCategory,
                // SubSubSubCategory. A SubSubSubCategory parent adds no type, so the child reads the default 0.
                switch (categoryType)
                {
                    case Category.CategoryType.Category:
                        intent.PutExtra("categoryType", (int)Category.CategoryType.SubCategory);
                        break;
                    case Category.CategoryType.SubCategory:
                        intent.PutExtra("categoryType", (int)Category.CategoryType.SubSubCategory);
                        break;
                    case Category.CategoryType.SubSubCategory:
                        intent.PutExtra("categoryType", (int)Category.CategoryType.SubSubSubCategory);
                        break;
                    case Category.CategoryType.SubSubSubCategory:
                        break;
                }
                StartActivity(intent);
            }
            else
            {
                // The row's checkbox and the model are both flipped here because the tap lands on
                // the row. The change then goes through the adapter's callback, which is
                // CheckCategory.
                CheckBox checkBox = e.View.FindViewById<CheckBox>(Resource.Id.categoryItemCheckBox);
                tappedCategory.IsChecked = !tappedCategory.IsChecked;
                checkBox.Checked = tappedCategory.IsChecked;
                adapter.OnCheckedCategory(tappedCategory, EventArgs.Empty);
            }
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
            // Pending changes are saved on every pause, not just when leaving, and the list is
            // cleared as the save starts. The call is not awaited, so the activity may finish before
            // the upload completes.
            this.UpdateCategories();
        }

        private async void UpdateCategories()
        {
            if (updateableCategories != null && updateableCategories.Count > 0)
            {
                // Copying and clearing before the await means taps made while the upload runs
                // start a new batch for the next pause. The batch is sent with this screen's
                // categoryType.
                var sentCategories = new List<Category>(this.updateableCategories);
                updateableCategories.Clear();
                await WebAPIContacter.UpdateCategories(sentCategories, this.categoryType, this.myWebGuid);
            }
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

    /// <summary>
    /// Derives from Java.Lang.Object so an instance can be handed to Android where a Java object is
    /// expected, such as a view's Tag; it pairs a row's views with its Category.
    /// </summary>
    public class ViewHolder : Java.Lang.Object
    {
        public TextView NameTextView { get; set; }
        public CheckBox CategoryCheckBox { get; set; }
        public Category Category { get; set; }
    }
}
