using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.Util;
using Android.Widget;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Portables.Business.Droid
{
    /// <summary>
    /// Bitmap, sizing and location helpers shared by the screens
    /// </summary>
    public static class AndroidCommon
    {
        /// <summary>
        /// The drawable scaled to width x height and tinted with color
        /// </summary>
        public static Drawable ResizeAndTint(int resourceId, Context context, Color color, int width, int height, bool filter)
        {
            Bitmap scaled = Bitmap.CreateScaledBitmap(CopyDrawableToBitmap(context.Resources, resourceId), width, height, filter);
            return new BitmapDrawable(context.Resources, TintBitmap(scaled, color));
        }

        /// <summary>
        /// A mutable copy of a drawable resource
        /// </summary>
        public static Bitmap CopyDrawableToBitmap(Resources resources, int resourceId)
        {
            return BitmapFactory.DecodeResource(resources, resourceId).Copy(Bitmap.Config.Argb8888, true);
        }

        /// <summary>
        /// A new bitmap of the same shape, painted in color
        /// </summary>
        public static Bitmap TintBitmap(Bitmap bitmap, Color color)
        {
            Bitmap tinted = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
            Paint paint = new Paint();
            paint.SetColorFilter(new PorterDuffColorFilter(color, PorterDuff.Mode.SrcIn));
            new Canvas(tinted).DrawBitmap(bitmap, 0, 0, paint);
            return tinted;
        }

        /// <summary>
        /// The side of a square bar button and the spacing around it, for count buttons across the screen
        /// </summary>
        public static void GetButtonHeightWidth(DisplayMetrics metrics, int count, ref int heightWidth, ref int spacing)
        {
            int slot = Math.Min(metrics.WidthPixels, metrics.HeightPixels) / count;
            heightWidth = slot / 2;
            spacing = (slot - heightWidth) / 2;
        }

        /// <summary>
        /// Shows the picked image and answers its JPEG bytes; the decoded bitmap goes back through recycleBitmap
        /// </summary>
        public static byte[] SetImageViewWithUri(ImageView imageView, Android.Net.Uri uri, ContentResolver contentResolver, int quality, float scale, ref Bitmap recycleBitmap)
        {
            using (Stream stream = contentResolver.OpenInputStream(uri))
                recycleBitmap = BitmapFactory.DecodeStream(stream);
            if (recycleBitmap == null)
                return null;
            imageView.SetImageBitmap(recycleBitmap);
            return BitmapToByteArray(recycleBitmap, quality, scale);
        }

        /// <summary>
        /// JPEG bytes of the bitmap, its sides divided by scale
        /// </summary>
        public static byte[] BitmapToByteArray(Bitmap bitmap, int quality, float scale)
        {
            if (bitmap == null)
                return null;
            Bitmap scaled = Bitmap.CreateScaledBitmap(bitmap, Math.Max(1, (int)(bitmap.Width / scale)), Math.Max(1, (int)(bitmap.Height / scale)), true);
            using (var stream = new MemoryStream())
            {
                scaled.Compress(Bitmap.CompressFormat.Jpeg, quality, stream);
                return stream.ToArray();
            }
        }

        public static void RecycleBitmap(ref Bitmap bitmap, bool setNull)
        {
            if (bitmap == null)
                return;
            bitmap.Recycle();
            if (setNull)
                bitmap = null;
        }

        public static async Task<Bitmap> GetImageFromUrlAsync(string url)
        {
            using (var client = new HttpClient())
            {
                byte[] data = await client.GetByteArrayAsync(url);
                return BitmapFactory.DecodeByteArray(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Geocodes "city, state zip" and sends it as the user's position; nothing when no address is found
        /// </summary>
        public static void LoadGPS(Context context, Guid webGuid, string city, string state, int zip)
        {
            Task.Run(() =>
            {
                var addresses = new Geocoder(context).GetFromLocationName(city + ", " + state + " " + zip, 1);
                if (addresses == null || addresses.Count == 0)
                    return;
                WebAPIContacter.PutGps(new Gps { WebGuid = webGuid, Latitude = addresses[0].Latitude, Longitude = addresses[0].Longitude });
            });
        }
    }
}
