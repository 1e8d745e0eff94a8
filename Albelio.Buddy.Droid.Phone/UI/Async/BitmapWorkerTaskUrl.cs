using Android.Graphics;
using Android.Widget;
using Java.Lang;
using Java.Net;

namespace Albelio.Buddy.Droid.Phone.UI.Async
{
    /// <summary>
    /// Downloads and decodes an image from the given address on a background thread, at full size.
    /// </summary>
    public class BitmapWorkerTaskUrl : BitmapWorkerTaskResource
    {
        public BitmapWorkerTaskUrl(ImageView imageView) : base(imageView)
        {
        }

        protected override Java.Lang.Object DoInBackground(params Object[] @params)
        {
            Data = @params[0];
            try
            {
                // The argument is turned into text, so any object whose text is a valid address works;
                // a missing one is a malformed address.
                URL url = new URL(Data?.ToString());

                using (var stream = url.OpenConnection().InputStream)
                {
                    return BitmapFactory.DecodeStream(stream);
                }
            }
            catch (Java.IO.IOException)
            {
                // A malformed address or a failed download leaves the placeholder.
                return null;
            }
        }

        protected override void OnPostExecute(Java.Lang.Object result)
        {
            var bitmap = result as Bitmap;
            if (imageViewReference != null && bitmap != null)
            {
                var imageView = imageViewReference.Target as ImageView;
                if (imageView != null)
                {
                    imageView.SetImageBitmap(bitmap);
                }
            }
        }

        public static void LoadBitmap(string urlString, ImageView imageView)
        {
            var task = new BitmapWorkerTaskUrl(imageView);
            task.Execute(urlString);
        }
    }
}
