/*
 * Applies the same cancel-and-replace scheme as the bitmap concurrency loader, keyed on a resource
 * id. LoadBitmap cancels a view's pending task for a different id, attaches a placeholder tied to
 * a new task, and the base class decodes the resource in the background.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using Object = Java.Lang.Object;

namespace Albelio.Buddy.Droid.Phone.UI.Async
{
    public class BitmapWorkerTaskResourceConcurrency : BitmapWorkerTaskResource
    {
        public BitmapWorkerTaskResourceConcurrency(ImageView imageView) : base(imageView)
        {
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
                // A view reused for another id has had its placeholder replaced, so this task's
                // stale bitmap is not shown.
                if (this == bitmapWorkerTask && imageView != null)
                {
                    imageView.SetImageBitmap(bitmap);
                }
            }
        }

        /// <summary>
        /// Returns false only when the view's task already has the same id. For example, a task for
        /// 5 is kept when 5 is requested again, but a request for 7 cancels it and returns true.
        /// </summary>
        public static bool cancelPotentialWork(int resId, ImageView imageView)
        {
            var bitmapWorkerTask = getBitmapWorkerTask(imageView);

            if (bitmapWorkerTask != null)
            {
                // Data is null until DoInBackground has run; that counts as no resource.
                var bitmapData = bitmapWorkerTask.Data != null ? (int)(Object)bitmapWorkerTask.Data : 0;

                // Because a recorded id of 0 always leads to cancelling, a task for resource 0 is
                // never kept.
                if (bitmapData == 0 || bitmapData != resId)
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
                if (drawable.GetType() == typeof(AsyncDrawable))
                {
                    var asyncDrawable = (AsyncDrawable)drawable;
                    return asyncDrawable.getBitmapWorkerTask();
                }
            }
            return null;
        }

        public static void LoadBitmap(int resId, ImageView imageView, Bitmap placeHolder)
        {
            if (cancelPotentialWork(resId, imageView))
            {
                var task = new BitmapWorkerTaskResourceConcurrency(imageView);
                var asyncDrawable = new AsyncDrawable(imageView.Resources, placeHolder, task);
                // Attached before Execute so the identity check in OnPostExecute finds this task.
                imageView.SetImageDrawable(asyncDrawable);
                task.Execute(resId);
            }
        }
    }
}
