/*
 * Builds the navigation bar shared across activities. It sizes four image buttons from the display
 * metrics and tints their icons gray on black. Each button's click handler starts one of the
 * matches, own-profile, category-search or settings activities. The icon size comes back through
 * the out parameter so a caller can size extra buttons to match. Every intent carries the user's
 * guid as a string, and three of the four also pass the adFree flag on.
 */
using System;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Droid.Phone.UI.Matches;
using Albelio.Buddy.Droid.Phone.UI.Prospect;

namespace Albelio.Buddy.Droid.Phone.UI
{
	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.OS;
	using Android.Views;
	using Android.Widget;

	using Albelio.Buddy.Droid.Phone.UI.Categories;
	using Albelio.Buddy.Droid.Phone.UI.Settings;
	using Albelio.Buddy.Portables.Models.Buddy;

	/// <summary>
	/// Holds only a static helper; the caller's layout must contain the bar and each button id
	/// looked up here.
	/// </summary>
	public class NavigationBarCommon
	{
		public static void LoadNavigationBar(Activity activity, Guid myWebGuid, bool adFree, out int navigationBarHeight)
		{
			var numberOfObjectsOnBar = 4;
			var defaultColorBack = Color.Black;

			var metrics = activity.Resources.DisplayMetrics;
			navigationBarHeight = 0;
			var spacing = 0;

			// Fills both ref values for a bar of numberOfObjectsOnBar buttons; the height becomes
			// each button's width and height, and spacing becomes its left and right margin.
			AndroidCommon.GetButtonHeightWidth(metrics, numberOfObjectsOnBar, ref navigationBarHeight, ref spacing);

			var navigationBar = activity.FindViewById<LinearLayout>(Resource.Id.linearLayoutNavigationBar);
			// The extra 10 px covers the 5 px top and bottom margins set below.
			navigationBar.SetMinimumHeight(navigationBarHeight + 10);
			// One LayoutParams object is shared by all four buttons, so changing it affects every
			// one of them.
			var navigationBarLayout = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);

			navigationBarLayout.LeftMargin = spacing;
			navigationBarLayout.RightMargin = spacing;
			navigationBarLayout.Width = navigationBarHeight;
			navigationBarLayout.Height = navigationBarHeight;
			navigationBarLayout.BottomMargin = 5;
			navigationBarLayout.TopMargin = 5;
			
			var matchesButton = activity.FindViewById<ImageButton>(Resource.Id.matchesButton);
			matchesButton.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.matches_plain, activity.ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
			matchesButton.SetBackgroundColor(defaultColorBack);
			matchesButton.LayoutParameters = navigationBarLayout;
			matchesButton.Click += delegate
				{
					var intent = new Intent(activity.ApplicationContext, typeof(MatchesActivity));
					// Guids travel as strings; MessagesActivity, for one, reads them back with
					// Guid.Parse.
					intent.PutExtra("myWebGuid", myWebGuid.ToString());
					intent.PutExtra("adFree", adFree);
					activity.StartActivity(intent);
				};

			var myProfileButton = activity.FindViewById<ImageButton>(Resource.Id.myProfileButton);
			myProfileButton.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.profile, activity.ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
			myProfileButton.SetBackgroundColor(defaultColorBack);
			myProfileButton.LayoutParameters = navigationBarLayout;
			myProfileButton.Click += delegate
				{
					var intent = new Intent(activity.ApplicationContext, typeof(ProspectActivity));
					intent.PutExtra("myWebGuid", myWebGuid.ToString());
					// An empty profile guid together with ProfileTypes.Mine opens the user's own
					// profile for editing.
					intent.PutExtra("profileWebGuid", Guid.Empty.ToString());
					intent.PutExtra("profileType", (int)ProspectActivity.ProfileTypes.Mine);

					activity.StartActivity(intent);
				};
			
			// Bound to the templatesButton id, but it starts SearchingCategoriesActivity.
			var searchButton = activity.FindViewById<ImageButton>(Resource.Id.templatesButton);
			searchButton.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.gif1028, activity.ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
			searchButton.SetBackgroundColor(defaultColorBack);
			searchButton.LayoutParameters = navigationBarLayout;
			searchButton.Click += async delegate
				{
					// send the user to the searching categories
					var intent = new Intent(activity.ApplicationContext, typeof(SearchingCategoriesActivity));
					intent.PutExtra("myWebGuid", myWebGuid.ToString());
					// Enum values are passed as ints, as with profileType above.
					intent.PutExtra("categoryType", (int)Category.CategoryType.Category);
					// parentId 0 together with CategoryType.Category starts search at the top category
					// level.
					intent.PutExtra("parentId", 0);
					intent.PutExtra("title", "Search For Categories");
					intent.PutExtra("adFree", adFree);
					// The activity starts only after this lookup returns, because it needs the
					// user's SearchingWebGuid. Until then, or when it fails, a tap shows no visible response.
					var user = await WebAPIContacter.GetAUser(myWebGuid, myWebGuid);
					// A null user ends the handler without starting anything.
					if (user == null) return;
					intent.PutExtra("searchingWebGuid", user.SearchingWebGuid.ToString());
					activity.StartActivity(intent);
				};

			var settingsButton = activity.FindViewById<ImageButton>(Resource.Id.settingsButton);
			settingsButton.SetImageDrawable(AndroidCommon.ResizeAndTint(Resource.Drawable.gear, activity.ApplicationContext, Color.Gray, navigationBarHeight, navigationBarHeight, false));
			settingsButton.SetBackgroundColor(defaultColorBack);
			settingsButton.LayoutParameters = navigationBarLayout;
			settingsButton.Click += delegate
				{
				// Settings receives only the user guid and the adFree flag.
				var intent = new Intent(
				  activity.ApplicationContext,
				  typeof(SettingsActivity));
				intent.PutExtra("myWebGuid", myWebGuid.ToString());
				intent.PutExtra("adFree", adFree);
				activity.StartActivity(intent);
				};

		}
	}
}
