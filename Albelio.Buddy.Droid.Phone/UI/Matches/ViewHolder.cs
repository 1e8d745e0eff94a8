/*
 * Holds one match row's image and text views together with the User it shows; it derives from
 * Java.Lang.Object so Android can store it, as in a view's tag.
 */
using Android.Widget;
using Albelio.Buddy.Portables.Models.Buddy;
using Java.Lang;

namespace Albelio.Buddy.Droid.Phone.UI.Matches {
    public class ViewHolder : Object {
        public ImageView PhotoImageView { get; set; }
        public TextView NameTextView { get; set; }
        public ImageView ChatImageView { get; set; }
        public ImageView GeoEnableImageView { get; set; }
        public ImageView UserProfileImageView { get; set; }
        public User User { get; set; }
    }
}
