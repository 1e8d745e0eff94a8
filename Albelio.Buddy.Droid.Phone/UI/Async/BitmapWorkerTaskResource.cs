/*
 * Base background loader that decodes a drawable resource off the UI thread at a reduced size and
 * puts it on an image view. The view is held weakly, so a discarded view is not kept alive.
 * Subclasses reuse the weak view reference, the Data field that holds the task's input, and the
 * null checks in OnPostExecute; some replace how the input becomes a bitmap.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Java.Lang;
using Console = System.Console;

namespace Albelio.Buddy.Droid.Phone.UI.Async
{
    public class BitmapWorkerTaskResource : AsyncTask
    {
        protected WeakReference imageViewReference;
        /// <summary>
        /// Set on the background thread from the first argument and read by the concurrency classes
        /// to see what a task is loading; it is null until the background step runs.
        /// </summary>
        public object Data;

        public BitmapWorkerTaskResource(ImageView imageView)
        {
            imageViewReference = new WeakReference(imageView);
        }

        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            Data = @params[0];
            Resources res = null;
            // res stays null when the view has already been collected.
            var view = imageViewReference.Target as ImageView;
            if (view != null)
            {
                res = view.Resources;
            }
            // Execute wrapped the resource id as a Java object, and the casts unwrap it. The
            // target size is fixed at 100 by 100.
            return decodeSampledBitmapFromResource(res, (int) (Java.Lang.Object) Data, 100, 100);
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

        public static Bitmap decodeSampledBitmapFromResource(Resources res, int resId, int reqWidth, int reqHeight)
        {
            // First decode with inJustDecodeBounds=true to check dimensions
            var options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;
            // This first pass only fills OutWidth and OutHeight; no pixels are returned.
            BitmapFactory.DecodeResource(res, resId, options);

            // Calculate inSampleSize
            options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);

            // Decode bitmap with inSampleSize set
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeResource(res, resId, options);
        }

        /// <summary>
        /// Picks the largest power of two that keeps both halved dimensions above the request. For
        /// an image 800 high and 1000 wide with a 100 by 100 request, the halves are 400 and 500,
        /// and the size goes 1, 2, 4, stopping because 400/4 is not above 100. The image then
        /// decodes at about 200 by 250. If neither side exceeds the request, or only one half does,
        /// the size stays 1.
        /// </summary>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;
            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = height / 2;
                int halfWidth = width / 2;

                // Keep doubling inSampleSize while the halved dimensions stay larger
                // than the requested height and width.
                while (halfHeight / inSampleSize > reqHeight && halfWidth / inSampleSize > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }

        public static void LoadBitmap(int resId, ImageView imageView)
        {
            var task = new BitmapWorkerTaskResource(imageView);
            // Execute wraps the int as a Java object, and it arrives as the first background
            // parameter.
            task.Execute(resId);
        }
    }
}
