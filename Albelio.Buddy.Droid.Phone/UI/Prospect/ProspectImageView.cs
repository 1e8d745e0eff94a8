/*
 * Pairs an ImageView with the position it originally held.
 */
using Android.Widget;

namespace Albelio.Buddy.Droid.Phone.UI.Prospect
{
    public class ProspectImageView
    {
        public int OriginalPosition { get; set; }

        public ImageView ImageView { get; set; }
    }
}
