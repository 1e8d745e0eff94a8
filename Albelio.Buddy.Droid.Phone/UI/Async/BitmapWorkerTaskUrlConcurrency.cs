/*
 * Downloads images by address into image views that may be reused. It cancels a view's pending
 * download for a different address and ignores results from tasks whose placeholder has since been
 * replaced. The download itself comes from the base URL loader. This class adds the placeholder
 * tracking and, through the five-argument LoadBitmap, writes each finished bitmap into a caller's
 * array at a given slot.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using Java.Lang;
using Java.Net;
using Object = Java.Lang.Object;

namespace Albelio.Buddy.Droid.Phone.UI.Async
{
    public class BitmapWorkerTaskUrlConcurrency : BitmapWorkerTaskUrl
    {
        /// <summary>
        /// Stays null when the one-argument constructor is used, so nothing is recorded.
        /// </summary>
        private Bitmap[] savedTempBitmapArray;
        private int position;

        public BitmapWorkerTaskUrlConcurrency(ImageView imageView) : base(imageView)
        {
        }

        public BitmapWorkerTaskUrlConcurrency(ImageView imageView, Bitmap[] savedTempBitmapArray, int position)
            : base(imageView)
        {
            this.savedTempBitmapArray = savedTempBitmapArray;
            this.position = position;
        }

        protected override void OnPostExecute(Object result)
        {
            var bitmap = result as Bitmap;
            // A cancelled task's result is dropped.
            if (IsCancelled)
            {
                bitmap = null;
            }
            if (imageViewReference != null && bitmap != null)
            {
                var imageView = imageViewReference.Target as ImageView;
                var bitmapWorkerTask = getBitmapWorkerTask(imageView);
                if (this == bitmapWorkerTask && imageView != null)
                {
                    imageView.SetImageBitmap(bitmap);
                    // The bitmap is stored only after it has been shown, so the array receives
                    // only results that were still current for their view.
                    if (savedTempBitmapArray != null)
                    {
                        savedTempBitmapArray[position] = bitmap;
                    }
                }
            }
        }

        /// <summary>
        /// Addresses are compared as exact strings. Requesting the same address again keeps the
        /// running download and returns false; a different address cancels it and returns true.
        /// </summary>
        public static bool cancelPotentialWork(string urlString, ImageView imageView)
        {
            var bitmapWorkerTask = getBitmapWorkerTask(imageView);

            if (bitmapWorkerTask != null)
            {
                string stringData = null;
                if (bitmapWorkerTask.Data != null)
                {
                    stringData = bitmapWorkerTask.Data.ToString();
                }
                // An attached task with no recorded address, such as one whose background step has
                // not run, is cancelled.
                if (string.IsNullOrEmpty(stringData) || stringData != urlString)
                {
                    bitmapWorkerTask.Cancel(true);
                }
                else
                {
                    // The same work is already in progress.
                    return false;
                }
            }
            return true;
        }

        private static BitmapWorkerTaskResource getBitmapWorkerTask(ImageView imageView)
        {
            if (imageView != null && imageView.Drawable != null)
            {
                Drawable drawable = imageView.Drawable;
                // Exact type match only; a subclass of AsyncDrawable is ignored.
                if (drawable.GetType() == typeof (AsyncDrawable))
                {
                    var asyncDrawable = (AsyncDrawable) drawable;
                    return asyncDrawable.getBitmapWorkerTask();
                }
            }
            return null;
        }

        public static void LoadBitmap(string urlString, ImageView imageView, Bitmap placeHolder)
        {
            if (cancelPotentialWork(urlString, imageView))
            {
                // This overload records nothing in any array.
                var task = new BitmapWorkerTaskUrlConcurrency(imageView);
                var asyncDrawable = new AsyncDrawable(imageView.Resources, placeHolder, task);
                imageView.SetImageDrawable(asyncDrawable);
                task.Execute(urlString);
            }
        }

        public static void LoadBitmap(string urlString, ImageView imageView, Bitmap placeHolder,
                                      Bitmap[] savedBitmapArray, int position)
        {
            if (cancelPotentialWork(urlString, imageView))
            {
                // position must be a valid index into savedBitmapArray, because the bitmap is
                // written there when the download finishes.
                var task = new BitmapWorkerTaskUrlConcurrency(imageView, savedBitmapArray, position);
                var asyncDrawable = new AsyncDrawable(imageView.Resources, placeHolder, task);
                imageView.SetImageDrawable(asyncDrawable);
                task.Execute(urlString);
            }
        }
    }
}
