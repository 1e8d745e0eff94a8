/*
 * Shows one level of a category tree used to search for other people: the user checks leaf
 * categories or opens a child level, and at the top level also edits search settings for distance,
 * age range and optional names. OnCreate reads the level, parent id and two GUIDs from the intent
 * and builds the ad banner, the tutorial dialog and the button bar. It then awaits the settings
 * (top level only) and the category list before wiring the list adapter. Toggled categories
 * collect in a queue through the adapter's OnCheckedCategory callback, and OnPause sends the
 * edited settings and that queue to the web API. Each child level, and each restart after
 * clearing, is a new instance of this same activity. On a screen titled "gender", the male and
 * female flags follow the checkboxes, and an alert appears when neither is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Gms.Ads;
using Albelio.Buddy.Portables.Models.Buddy;
using Albelio.Buddy.Portables.Business.Droid;
using static Albelio.Buddy.Portables.Models.Buddy.Category;
using static Albelio.Buddy.Portables.Business.Droid.AndroidCommon;
using static Albelio.Buddy.Portables.Business.Droid.WebAPIContacter;
using Android.Views.InputMethods;


namespace Albelio.Buddy.Droid.Phone.UI.Categories
{
    /// <summary>
    /// Expects the extras categoryType, parentId, myWebGuid, searchingWebGuid and title, with
    /// adFree optional; both GUIDs go through Guid.Parse, so a missing or malformed one throws in
    /// OnCreate.
    /// </summary>
    [Activity(Label = "SearchingCategoriesActivity", Theme = "@android:style/Theme.NoTitleBar")]
    public class SearchingCategoriesActivity : Activity
    {
        /// <summary>
        /// Created only after GetCategories returns, so it stays null until the list has loaded.
        /// </summary>
        private CategoriesAdapter adapter;
        /// <summary>
        /// The depth of this screen; tapping a parent item opens the next deeper type.
        /// </summary>
        private CategoryType categoryType;
        /// <summary>
        /// Zero marks the top level, the only level that shows and saves the search settings panel.
        /// </summary>
        private int parentId;
        /// <summary>
        /// Identifies the user for settings and the navigation bar.
        /// </summary>
        private Guid myWebGuid;
        /// <summary>
        /// Identifies whose categories are loaded, cleared and updated.
        /// </summary>
        private Guid searchingWebGuid;
        private bool male;
        private bool female;
        /// <summary>
        /// Loaded only at the top level; while it is null, OnPause and editTextDidChange skip all
        /// settings work.
        /// </summary>
        private UserSettings userSettings;

        /// <summary>
        /// The five fields are looked up only at the top level and stay null on child levels.
        /// </summary>
        EditText editTextAgeFrom;
        EditText editTextAgeTo;
        EditText editTextLocation;
        EditText editTextFirst;
        EditText editTextLast;

        /// <summary>
        /// Set by every HideKeyboard call; the next top-level list tap is consumed to dismiss
        /// keyboards and resets it.
        /// </summary>
        bool isKeyboardShowing;
        List<Category> getCategories;
        /// <summary>
        /// Queue of toggled categories, holding one entry per category with its latest state,
        /// waiting for the next OnPause.
        /// </summary>
        List<Category> updateableCategories;
        bool adFree;
        AdView bannerad;


        /// <summary>
        /// Because this is async void, it returns to Android at the first await. The adapter, the
        /// item click handler and the queue are wired only after the awaited calls finish, so a
        /// pause can come before they exist.
        /// </summary>
        protected async override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Window.AddFlags(WindowManagerFlags.Fullscreen);

            categoryType = (CategoryType)this.Intent.Extras.GetInt("categoryType");
            parentId = this.Intent.Extras.GetInt("parentId");
            myWebGuid = Guid.Parse(this.Intent.Extras.GetString("myWebGuid"));
            searchingWebGuid = Guid.Parse(this.Intent.Extras.GetString("searchingWebGuid"));

            SetContentView(Resource.Layout.CategoriesLayout);

            // Defaults to false, so ads show when the extra is missing.
            adFree = this.Intent.Extras.GetBoolean("adFree", false);

            if (adFree == false)
            {
                bannerad = AdMobWrapper.ConstructStandardBanner(this.ApplicationContext, AdSize.SmartBanner, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
                AdMobWrapper.CustomBuild(bannerad);

                LinearLayout layoutToAdd = FindViewById<LinearLayout>(Resource.Id.llStandardBanner);

                layoutToAdd.AddView(bannerad);
            }

            TextView actionBarText = FindViewById<TextView>(Resource.Id.custom_navigationbar_label);
            actionBarText.Text = this.Intent.Extras.GetString("title");
            this.Title = actionBarText.Text;

            int navigationBarHeight;

            // The height returned here sizes the icons and the square buttons below.
            NavigationBarCommon.LoadNavigationBar(this, myWebGuid, adFree, out navigationBarHeight); // Along with stock navbar, also load in tabs

            Color customNavBarColor = Color.Black;
            DisplayMetrics displayMetrics = Resources.DisplayMetrics;
            Tutorial tutorial = TutorialHelper.CurrentTutorial;

            // The dialog keeps appearing until OK is pressed, because only OK sets the flag and
            // saves it.
            if (tutorial.DoHelpFeatures == true)
            {

                if (tutorial.SearchCategoriesUI == false)
                {

                    AlertDialog tutorialDialog = new AlertDialog.Builder(this).Create();
                    tutorialDialog.SetIcon(AndroidCommon.ResizeAndTint(Resource.Drawable.starIconWhite, this,Color.White, navigationBarHeight, navigationBarHeight, false));
                    tutorialDialog.SetTitle("Search For Categories");
                    tutorialDialog.SetMessage("These are the categories that you will use to search for other people.  Only use the categories that you wish find other people with. You can clear out \"Search For Categories\" with the \"Trash\" icon anytime you want to start a new search.");
                    tutorialDialog.SetButton("OK", (s, ev) => {

                        tutorial.SearchCategoriesUI = true;
                        TutorialHelper.SaveTutorial();
                    });

                    tutorialDialog.Show();
                }

            }

            int buttonCount = 2;
            // Space left after two square buttons of navigationBarHeight each. For example, a
            // width of 1080 and a height of 120 gives 1080 - 240 = 840, and the division below turns
            // that into 840 / 4 = 210 px of margin on each side of each button.
            int spacingBetweenButtons = displayMetrics.WidthPixels - (buttonCount * navigationBarHeight);

            // Only a positive remainder is divided; a zero or negative one is used unchanged as
            // the margin.
            if (spacingBetweenButtons > 0)
            {
                spacingBetweenButtons /= buttonCount * 2;
            }

            LinearLayout linearLayout = FindViewById<LinearLayout>(Resource.Id.llCategoryIcons);
            linearLayout.SetMinimumHeight(navigationBarHeight + 10); // Added extra margin to shorten button size a bit

            // One LayoutParams instance is shared by both buttons, so they get identical size and
            // margins.
            LinearLayout.LayoutParams linearLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

            linearLayoutParams.LeftMargin = spacingBetweenButtons;
            linearLayoutParams.RightMargin = spacingBetweenButtons;

            linearLayoutParams.Width = navigationBarHeight; // calculation now applied to top tab navigation bar
            linearLayoutParams.Height = navigationBarHeight;

            linearLayoutParams.TopMargin = 5;
            linearLayoutParams.BottomMargin = 5;


            ImageButton cancelButton = FindViewById<ImageButton>(Resource.Id.btnCancelCategoryActivity);
            cancelButton.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.cancelIcon, this.ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
            cancelButton.SetBackgroundColor(customNavBarColor);
            cancelButton.LayoutParameters = linearLayoutParams;

            cancelButton.Click += (sender, args) => {
                Finish();
            };

            ImageButton clearCategoriesButton = FindViewById<ImageButton>(Resource.Id.ibClearCategories);
            clearCategoriesButton.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.trashCanIcon, this.ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
            clearCategoriesButton.SetBackgroundColor(customNavBarColor);
            clearCategoriesButton.LayoutParameters = linearLayoutParams;

            clearCategoriesButton.Click += (sender, args) => {

                // Only OK deletes anything; Cancel closes the dialog and changes nothing.
                AlertDialog alertMessage = new AlertDialog.Builder(this).Create();
                alertMessage.SetTitle("Clear Categories");
                string deleteMessage = "This will clear all of your categories and sub categories.";
                alertMessage.SetMessage(deleteMessage);
                alertMessage.SetButton("Cancel", (s, ev) => { });
                alertMessage.SetButton2("OK", (s, ev) =>
                {
                    // Delete and redirect off of us..
                    DeleteCategories(searchingWebGuid, CategoryType.Category);

                    // After deleting, a fresh top-level instance is started with parentId 0 and
                    // the standard title. Finishing this one means the list is loaded again from
                    // the server instead of showing stale checks.
                    Android.Content.Intent intent = new Android.Content.Intent(this.ApplicationContext, typeof(SearchingCategoriesActivity));
                    intent.PutExtra("myWebGuid", myWebGuid.ToString());
                    intent.PutExtra("categoryType", (int)(CategoryType.Category));
                    intent.PutExtra("parentId", 0);
                    intent.PutExtra("title", "Search For Categories");
                    intent.PutExtra("adFree", adFree);
                    intent.PutExtra("searchingWebGuid", searchingWebGuid.ToString());
                    StartActivity(intent);

                    Finish();
                });
                alertMessage.Show();
            };

            RelativeLayout titleLayout = FindViewById<RelativeLayout>(Resource.Id.titleLayout);

            // On child levels the settings panel is hidden, and the fields and userSettings are
            // left null.
            if (parentId != 0)
            {
                // Hide
                titleLayout.Visibility = ViewStates.Gone;
            }
            else
            {

                titleLayout.Visibility = ViewStates.Visible;
                // Makes the panel itself able to take focus in touch mode.
                titleLayout.Clickable = true;
                titleLayout.Focusable = true;
                titleLayout.FocusableInTouchMode = true;

                // userSettings and the five field lookups are assigned in the same continuation,
                // so whenever userSettings is non-null the fields exist too.
                userSettings = await GetUserSettings(myWebGuid);

                editTextLocation = FindViewById<EditText>(Resource.Id.editTextLocation);
                editTextAgeTo = FindViewById<EditText>(Resource.Id.editTextAgeTo);
                editTextAgeFrom = FindViewById<EditText>(Resource.Id.editTextAgeFrom);
                editTextFirst = FindViewById<EditText>(Resource.Id.editTextFirst);
                editTextLast = FindViewById<EditText>(Resource.Id.editTextLast);

                // Without settings, the numeric fields keep their layout text.
                if (this.userSettings != null)
                {

                    editTextLocation.Text = this.userSettings.DistancePreference.ToString();
                    editTextAgeFrom.Text = this.userSettings.AgeFrom.ToString();

                    editTextAgeTo.Text = this.userSettings.AgeTo.ToString();
                }
                


                // FocusChange fires on both gaining and losing focus, so each focus move hides the
                // keyboard and copies all fields into userSettings.
                editTextFirst.FocusChange += (sender, args) =>
                {
                    HideKeyboard(editTextLocation);
                    editTextDidChange();

                };


                // The null-conditional skips this when no settings were returned.
                if (!String.IsNullOrEmpty(userSettings?.OptionalFirst))
                {
                    editTextFirst.Text = userSettings.OptionalFirst;
                }

                editTextLast.FocusChange += (sender, args) =>
                {
                    HideKeyboard(editTextLocation);
                    editTextDidChange();
                };


                if (!String.IsNullOrEmpty(userSettings?.OptionalLast))
                {
                    editTextLast.Text = userSettings.OptionalLast;
                }

                editTextLocation.FocusChange += (sender, args) =>
                {
                    HideKeyboard(editTextLocation);
                    editTextDidChange();

                };
                editTextAgeTo.FocusChange += (sender, args) =>
                {
                    HideKeyboard(editTextAgeTo);
                    editTextDidChange();

                };


                editTextAgeFrom.FocusChange += (sender, args) =>
                {
                    HideKeyboard(editTextAgeFrom);
                    editTextDidChange();
                };
            
            }

            // A null result becomes an empty list, so the adapter and the gender check never see
            // null.
            getCategories = await GetCategories(parentId, categoryType, searchingWebGuid) ?? new List<Category>();

            // Must run after getCategories is set. It seeds male and female from the loaded state,
            // because the callback below loops only over queued categories. For example, if male
            // is loaded checked and female unchecked, unchecking male leaves both flags false and
            // raises the alert.
            CheckDataForGender();

            adapter = new CategoriesAdapter(this.ApplicationContext, getCategories);
            ListView listView = FindViewById<ListView>(Resource.Id.lvCategories);
            listView.Adapter = adapter;
            listView.ItemClick += listView_ItemClick;

            updateableCategories = new List<Category>();

            // sender is the toggled Category; the item click handler calls this directly after
            // flipping IsChecked.
            adapter.OnCheckedCategory = (sender, args) =>
            {
                Category categoryUpdate = sender as Category;


                // Adds a category on its first toggle and replaces it by Id on later ones, so
                // toggling twice leaves one entry holding the final state.
                if (!updateableCategories.Contains(categoryUpdate))
                {
                    updateableCategories.Add(categoryUpdate);
                }
                else
                {
                    var index = updateableCategories.FindIndex(x => x.Id == categoryUpdate.Id);
                    updateableCategories[index] = categoryUpdate;
                }



                // The title is lowercased, so "Gender" and "GENDER" both match.
                if (this.Title.ToLower() == "gender")
                {
                    // Gender, means that we should care if none are selected of Male, Female, or Both

                    for (int i = 0; i < updateableCategories.Count; i++)
                    {
                        Category cat = updateableCategories[i];

                        if (cat.Name.ToLower() == "male")
                        {
                            this.male = cat.IsChecked;
                        }

                        if (cat.Name.ToLower() == "female")
                        {
                            this.female = cat.IsChecked;
                        }
                    }

                    // The alert only warns; the unchecked state stays queued and is still sent on
                    // pause.
                    if (this.male == false && this.female == false)
                    {
                        // No gender select show alert

                        AlertDialog alertMessage = new AlertDialog.Builder(this).Create();
                        alertMessage.SetTitle("No Genders Alert");
                        string noGenderMessage = "With no genders selected, you will have zero prospects.  Searches always look for a male, or female, or both.";
                        alertMessage.SetMessage(noGenderMessage);

                        alertMessage.SetButton("OK", (s, ev) => {
                            return;
                        });
                        alertMessage.Show();
                    }
                }

            };
        }



        /// <summary>
        /// Taps either dismiss keyboards, open a child level, or toggle a leaf category.
        /// </summary>
        void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            var item = adapter[e.Position];

            // After any field's focus change, the first tap at the top level only hides the
            // keyboards and is consumed. The flag is reset after HideAllKeyboards because each
            // HideKeyboard call sets it to true again.
            if (parentId == 0 && isKeyboardShowing == true)
            {
                HideAllKeyboards();
                isKeyboardShowing = false;
                return;
            }

            // A parent item opens a deeper instance of this activity with the item's Id as
            // parentId and its name as title.
            if (item.HasChild == true)
            {
                Android.Content.Intent intent = new Android.Content.Intent(this.ApplicationContext, typeof(SearchingCategoriesActivity));
                intent.PutExtra("myWebGuid", myWebGuid.ToString());
                intent.PutExtra("parentId", item.Id);
                intent.PutExtra("title", item.Name);
                intent.PutExtra("adFree", adFree);
                intent.PutExtra("searchingWebGuid", searchingWebGuid.ToString());

                // Maps the current level to the next deeper one. The deepest level adds no
                // categoryType extra, so the child reads the Bundle default of 0.
                switch (categoryType)
                {
                    case CategoryType.Category:
                        intent.PutExtra("categoryType", (int)CategoryType.SubCategory);
                        break;
                    case CategoryType.SubCategory:
                        intent.PutExtra("categoryType", (int)CategoryType.SubSubCategory);
                        break;
                    case CategoryType.SubSubCategory:
                        intent.PutExtra("categoryType", (int)CategoryType.SubSubSubCategory);
                        break;
                    case CategoryType.SubSubSubCategory:
                        break;
                }

                StartActivity(intent);
            }
            else
            {
                // Flips the model and the visible checkbox together, then runs the callback so the
                // change is queued and the gender check runs.
                var checkbox = e.View.FindViewById<CheckBox>(Resource.Id.categoryItemCheckBox);
                item.IsChecked = !item.IsChecked;
                checkbox.Checked = item.IsChecked;

                adapter.OnCheckedCategory(item, EventArgs.Empty);
            }


        }

        /// <summary>
        /// The banner's Destroy, Pause and Resume follow the activity lifecycle and are skipped
        /// when ads are off.
        /// </summary>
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

            // The ages and distance are saved with editTextDidChange's defaults and limits. The
            // names are always saved as typed.
            if (this.userSettings != null)
            {
                int parsedValue;

                // Stamps the settings with this user's GUID before upload.
                userSettings.WebGuid = myWebGuid;
                if (Int32.TryParse(editTextAgeTo.Text, out parsedValue))
                {
                    userSettings.AgeTo = parsedValue;
                }
                if (Int32.TryParse(editTextAgeFrom.Text, out parsedValue))
                {
                    userSettings.AgeFrom = parsedValue;
                }
                if (Int32.TryParse(editTextLocation.Text, out parsedValue))
                {
                    userSettings.DistancePreference = parsedValue;
                }
                // Runs after the direct parse and overwrites its numbers. For example, AgeFrom
                // text "40" and AgeTo text "25" first become 40 and 25, and then this call lowers
                // AgeFrom to 25.
                editTextDidChange();
                userSettings.OptionalFirst = editTextFirst.Text;
                userSettings.OptionalLast = editTextLast.Text;

                WebAPIContacter.PutUserSettingsSearching(userSettings);
            }

            // Category changes are sent after base.OnPause without waiting. The queue is cleared
            // as the upload starts, so changes made meanwhile wait for the next pause.
            base.OnPause();
            UpdateCategories();
        }

        protected override void OnResume()
        {
            if (bannerad != null)
            {
                bannerad.Resume();
            }

            base.OnResume();
        }

        /// <summary>
        /// Sends the batch with this screen's categoryType, so each pause uploads only categories
        /// from this level.
        /// </summary>
        private async void UpdateCategories()
        {
            if (updateableCategories != null && updateableCategories.Count > 0)
            {
                // The copy is what gets sent, so clearing the queue right after does not empty the
                // uploaded batch.
                var sentCategories = new List<Category>(updateableCategories);
                updateableCategories.Clear();
                await WebAPIContacter.UpdateCategories(sentCategories, categoryType, searchingWebGuid);
            }
        }

        private void CheckDataForGender()
        {
            // base.Title holds the title extra set in OnCreate. On a screen titled anything else,
            // and for categories named neither male nor female, the flags keep their current
            // values.
            if (base.Title.ToLower() == "gender")
            {
                // Gender, means that we should care if none are selected of Male, Female, or Both

                for (int i = 0; i < getCategories.Count; i++)
                {
                    Category cat = getCategories[i];

                    if (cat.Name.ToLower() == "male")
                    {
                        this.male = cat.IsChecked;
                    }

                    if (cat.Name.ToLower() == "female")
                    {
                        this.female = cat.IsChecked;
                    }
                }



            }
        }

        /// <summary>
        /// The flag 0 passes no hide options. Every call sets isKeyboardShowing, including the
        /// calls from the FocusChange handlers.
        /// </summary>
        public void HideKeyboard(EditText editText)
        {
            var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(editText.WindowToken, 0);

            // To know if we were showing keyboards
            isKeyboardShowing = true;
        }

        /// <summary>
        /// Works only at the top level, where the five fields were looked up; ItemClick calls it
        /// only when parentId is 0.
        /// </summary>
        private void HideAllKeyboards()
        {


            HideKeyboard(editTextLocation);
            HideKeyboard(editTextAgeTo);
            HideKeyboard(editTextAgeFrom);
            HideKeyboard(editTextFirst);
            HideKeyboard(editTextLast);
        }

        /// <summary>
        /// Copies the fields into userSettings as they change, using defaults of distance 25 and
        /// ages 18 to 150 for text that is not a number. Without settings there is nothing to update.
        /// </summary>
        private void editTextDidChange()
        {
            if (userSettings == null) return;

            int convertedTempVar = 0;

            // Live updating textboxes

            if (int.TryParse(editTextLocation.Text, out convertedTempVar) == true)
            {
                userSettings.DistancePreference = convertedTempVar;
            }
            else
            {
                // Default
                userSettings.DistancePreference = 25;
            }

            // 150 serves both as the default upper age and as the cap that the clamping below
            // applies.
            int defaultAgeFrom = 18;
            int defaultAgeTo = 150;

            if (int.TryParse(editTextAgeFrom.Text, out convertedTempVar) == true)
            {
                userSettings.AgeFrom = convertedTempVar;
            }
            else
            {
                // Default
                userSettings.AgeFrom = defaultAgeFrom;
            }

            // lowAge and highAge hold the parsed number or, for text that is not a number, the default.
            int lowAge = userSettings.AgeFrom;

            // An empty or non-numeric field, such as "", gives AgeTo 150.
            if (int.TryParse(editTextAgeTo.Text, out convertedTempVar) == true)
            {
                userSettings.AgeTo = convertedTempVar;
            }
            else
            {
                // Default
                userSettings.AgeTo = defaultAgeTo;
            }

            int highAge = userSettings.AgeTo;

            // Clamps the range. From 200 resets AgeFrom to 18, to 200 caps AgeTo at 150, and from
            // 40 with to 25 gives AgeFrom 25; the last step compares the clamped values.
            if (lowAge >= defaultAgeTo)
            {
                userSettings.AgeFrom = defaultAgeFrom;
            }

            if (highAge >= defaultAgeTo)
            {
                userSettings.AgeTo = defaultAgeTo;
            }

            if (userSettings.AgeFrom > userSettings.AgeTo)
            {
                userSettings.AgeFrom = userSettings.AgeTo;
            }
        }
    }
}
