/*
 * Binds a list of User matches to rows that show a name, a photo, a chat icon, a GPS toggle and a
 * profile icon. The constructor sorts the matches and tints five icon bitmaps once, and GetView
 * reuses those bitmaps for every row. GetView inflates a row only when Android passes no recycled
 * view, and caches its child views in a ViewHolder stored on the view's Tag. Click handlers are
 * attached only at inflation and read holder.User when clicked, so a recycled row acts on
 * whichever user it currently shows. Downloaded photos are cached per position in loadedBitmaps.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Droid.Phone.UI.Async;
using Albelio.Buddy.Portables.Models.Buddy;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using MessagesActivity = Albelio.Buddy.Droid.Phone.UI.Messages.MessagesActivity;
using ProspectActivity = Albelio.Buddy.Droid.Phone.UI.Prospect.ProspectActivity;

namespace Albelio.Buddy.Droid.Phone.UI.Matches
{
    public class MatchesAdapter : BaseAdapter<User>
    {
        /// <summary>
        /// Sorted copy of the matches. Its indices are the positions used by GetItemId, the
        /// indexer, GetUserAtPosition and loadedBitmaps, so all four must stay aligned.
        /// </summary>
        private List<User> data;
        private readonly Context context;
        private readonly Activity activity;
        private readonly Guid myWebGuid;
        private readonly bool adFree;

		private Bitmap         profileBitmap;
		private Bitmap         geoBitmapGreen;
		private Bitmap         geoBitmapWhite;
		private Bitmap         chatBitmapRed;
        private Bitmap         chatBitmapWhite;
        /// <summary>
        /// Holds one slot per sorted position. The array and the position are passed to the URL
        /// loader, and a non-null slot is shown directly instead of being loaded again.
        /// </summary>
        private readonly Bitmap[]      loadedBitmaps;

        public MatchesAdapter(Context context, Activity activity, IEnumerable<User> matches, Guid myWebGuid, bool adFree)
            : base()
        {
            // OrderBy is a stable sort, so users with equal full names keep their input order.
            data = matches.OrderBy(s => s.GetFullName()).ToList();
            // Sized once here, so the cache length matches data.Count only while data is not
            // replaced.
            loadedBitmaps = new Bitmap[data.Count];

            this.context = context;
            this.myWebGuid = myWebGuid;
            this.adFree = adFree;
			this.activity = activity;

            // Each icon is copied from its drawable and tinted once per adapter rather than once
            // per row.
            profileBitmap = AndroidCommon.TintBitmap(AndroidCommon.CopyDrawableToBitmap(context.Resources, Resource.Drawable.blackprofiledark), Color.White);
            geoBitmapGreen = AndroidCommon.TintBitmap(AndroidCommon.CopyDrawableToBitmap(context.Resources, Resource.Drawable.ic_action_location_found), Color.Green);
            geoBitmapWhite = AndroidCommon.TintBitmap(AndroidCommon.CopyDrawableToBitmap(context.Resources, Resource.Drawable.ic_action_location_found), Color.White);
            chatBitmapRed = AndroidCommon.TintBitmap(AndroidCommon.CopyDrawableToBitmap(context.Resources, Resource.Drawable.ic_menu_chat_dark), Color.Red);
            chatBitmapWhite = AndroidCommon.TintBitmap(AndroidCommon.CopyDrawableToBitmap(context.Resources, Resource.Drawable.ic_menu_chat_dark), Color.White);
        }

        public override long GetItemId(int position)
        {
            // The id is the row position, not anything tied to the user's identity.
            return position;
        }

        public override User this[int index]
        {
            get { return data[index]; }
        }

        public override int Count
        {
            get { return data.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // When a recycled view arrives, this new holder is discarded in favour of the one
            // stored in the Tag.
            var holder = new ViewHolder();
            // Captured before convertView is reassigned. It gates every handler subscription so
            // that recycled rows do not collect duplicate Click handlers.
            var isNewView = convertView == null;

            if (convertView == null)
            {
                convertView = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.MatchesItemLayout, null);

                holder.PhotoImageView    = convertView.FindViewById<ImageView>(Resource.Id.matches_list_item_iv_photo);
                holder.NameTextView      = convertView.FindViewById<TextView>(Resource.Id.matches_list_item_tv_name);
                holder.ChatImageView     = convertView.FindViewById<ImageView>(Resource.Id.matches_list_item_iv_chat);
                holder.GeoEnableImageView = convertView.FindViewById<ImageView>(Resource.Id.matches_list_item_iv_geo_enable);
                holder.UserProfileImageView   = convertView.FindViewById<ImageView>(Resource.Id.matches_list_item_iv_user_profile);

                // Storing the holder lets later calls with this view skip the FindViewById
                // lookups.
                convertView.Tag = holder;
            }
            else
                holder = (ViewHolder)convertView.Tag;

            // Reassigned on every bind, so the handlers attached at inflation always see the row's
            // current user.
            holder.User = data[position];
            holder.NameTextView.Text = holder.User.GetFullName();

            holder.ChatImageView.FocusableInTouchMode = false;
            holder.ChatImageView.Clickable = true;
            if (isNewView)
                holder.ChatImageView.Click += (sender, args) =>
                {
                    var messageIntent = new Intent(context, typeof(MessagesActivity));
                    messageIntent.PutExtra("myWebGuid", myWebGuid.ToString());
                    messageIntent.PutExtra("prospectWebGuid", holder.User.WebGuid.ToString());
                    messageIntent.PutExtra("userName", holder.User.GetFullName());
                    messageIntent.PutExtra("adFree", adFree);
                    activity.StartActivity(messageIntent);
                };

            // The chat icon is red when the user has new messages and white otherwise.
            if (holder.User.NewMessages)
                BitmapWorkerTaskBitmapConcurrency.LoadBitmap(chatBitmapRed, holder.ChatImageView, chatBitmapRed);
            else
                BitmapWorkerTaskBitmapConcurrency.LoadBitmap(chatBitmapWhite, holder.ChatImageView, chatBitmapWhite);

            holder.GeoEnableImageView.FocusableInTouchMode = false;
            holder.GeoEnableImageView.Clickable            = true;
            if (isNewView)
                holder.GeoEnableImageView.Click += (sender, args) =>
                {
                    // Build Match
                    var match = new Match
                    {
                        WebGuid      = myWebGuid,
                        ProspectGuid = holder.User.WebGuid
                    };

                    // Flips the current setting. For example, if AllowGps is true, the Match is
                    // sent with false, the local user becomes false and the icon turns white, all
                    // without waiting for the server.
                    if (holder.User.AllowGps)
                    {
                        match.AllowGps = false;
                        holder.User.AllowGps = false;
                        holder.GeoEnableImageView.SetImageBitmap(geoBitmapWhite);
                    }
                    else
                    {
                        match.AllowGps = true;
                        holder.User.AllowGps = true;
                        holder.GeoEnableImageView.SetImageBitmap(geoBitmapGreen);
                    }

                    // Called after the local state and the icon have already changed. No result
                    // from this call is checked here.
                    WebAPIContacter.PutMatchAllowGps(match);
                };

            // Redraws the icon from the user's current AllowGps, so a toggle made earlier shows
            // correctly when the row is bound again.
            if (holder.User.AllowGps)
                BitmapWorkerTaskBitmapConcurrency.LoadBitmap(geoBitmapGreen, holder.GeoEnableImageView, geoBitmapGreen);
            else
                BitmapWorkerTaskBitmapConcurrency.LoadBitmap(geoBitmapWhite, holder.GeoEnableImageView, geoBitmapWhite);

            holder.UserProfileImageView.FocusableInTouchMode = false;
            holder.UserProfileImageView.Clickable = true;
            // The profile icon is always the same white-tinted bitmap and is set directly, with no
            // loader.
            holder.UserProfileImageView.SetImageBitmap(profileBitmap);
            if (isNewView)
                holder.UserProfileImageView.Click += (sender, args) =>
                {
                    var profile = new Intent(context, typeof(ProspectActivity));
                    profile.PutExtra("myWebGuid", myWebGuid.ToString());
                    profile.PutExtra("profileWebGuid", holder.User.WebGuid.ToString());
                    profile.PutExtra("profileType", (int)ProspectActivity.ProfileTypes.Match);
                    profile.PutExtra("adFree", adFree);
                    activity.StartActivity(profile);
                };

            holder.PhotoImageView.FocusableInTouchMode = false;
            holder.PhotoImageView.Clickable = true;
            // Tapping the photo opens the same profile screen, with the same extras, as the
            // profile icon.
            if (isNewView)
                holder.PhotoImageView.Click += (sender, args) =>
                {
                    var profile = new Intent(context, typeof(ProspectActivity));
                    profile.PutExtra("myWebGuid", myWebGuid.ToString());
                    profile.PutExtra("profileWebGuid", holder.User.WebGuid.ToString());
                    profile.PutExtra("profileType", (int)ProspectActivity.ProfileTypes.Match);
                    profile.PutExtra("adFree", adFree);
                    activity.StartActivity(profile);
                };

            // On the first display of a position, the URL loader starts with profileBitmap as the
            // placeholder. Once the slot is filled, the cached bitmap is shown at once.
            if (loadedBitmaps[position] == null)
                BitmapWorkerTaskUrlConcurrency.LoadBitmap(holder.User.PhotoIconUrl, holder.PhotoImageView, profileBitmap, loadedBitmaps, position);
            else
                holder.PhotoImageView.SetImageBitmap(loadedBitmaps[position]);

            return convertView;
        }

        /// <summary>
        /// Returns the same user as the indexer. It is available for callers that do not use the
        /// indexer.
        /// </summary>
        public User GetUserAtPosition(int position)
        {
            return data[position];
        }
    }
}
