/*
 * Runs an already-decoded bitmap through the AsyncTask pipeline. The background step only records
 * the bitmap and hands it back, and the UI-thread step shows it on the image view if that view has
 * not been collected.
 */
using Android.Graphics;
using Android.Widget;
using Object = Java.Lang.Object;

namespace Albelio.Buddy.Droid.Phone.UI.Async
{
    public class BitmapWorkerTaskBitmap : BitmapWorkerTaskResource
    {
        public BitmapWorkerTaskBitmap(ImageView imageView) : base(imageView)
        {
        }

        protected override Object DoInBackground(params Object[] @params)
        {
            // Data keeps the input so the concurrency subclass can compare it with a later request
            // for the same view.
            Data = @params[0];
            return (Data as Bitmap);
        }

        protected override void OnPostExecute(Object result)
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

        public static void LoadBitmap(Bitmap bitmap, ImageView imageView)
        {
            var task = new BitmapWorkerTaskBitmap(imageView);
            task.Execute(bitmap);
        }
    }
}
