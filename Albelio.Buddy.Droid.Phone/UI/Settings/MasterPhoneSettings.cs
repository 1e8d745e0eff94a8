/*
 * Screen-layout helpers: GetDisplayType calls a display Horizontal when it is wider than tall, and
 * GetMargin takes 1.54% of the shorter side, truncated. For a 1080×1920 portrait screen that is
 * 1080 × 0.0154 = 16.632, which gives 16 pixels.
 */
using Android.Util;

namespace Albelio.Buddy.Droid.Phone.UI.Settings
{
    public class MasterPhoneSettings
    {
        public const int BUTTON_HEIGHT_MULTIPLIER = 15;
        public const int BUTTON_DEFAULT_HEIGHT_MARGIN = 5;

        public enum DisplayType
        {
            Horizontal,
            Vertical
        }

        public static int GetMargin(DisplayMetrics displayMetrics)
        {
            if (GetDisplayType(displayMetrics) == DisplayType.Horizontal)
                return (int)(displayMetrics.HeightPixels * 0.0154F);
            else
                return (int)(displayMetrics.WidthPixels * 0.0154F);
        }

        public static DisplayType GetDisplayType(DisplayMetrics displayMetrics)
        {
            // A square display fails this test and counts as Vertical, so GetMargin then uses its
            // width.
            if (displayMetrics.WidthPixels > displayMetrics.HeightPixels)
                return DisplayType.Horizontal;
            else
                return DisplayType.Vertical;
        }
    }
}
