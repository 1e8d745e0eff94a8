/*
 * Loads a bitmap into an image view that may be reused for other images, as in list rows.
 * LoadBitmap first cancels any other task that the view's placeholder points to. It then shows a
 * new AsyncDrawable tied to a fresh task and starts that task. When the task finishes, it sets the
 * bitmap only if the view's placeholder still points to it.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using Object = Java.Lang.Object;

namespace Albelio.Buddy.Droid.Phone.UI.Async
{
    public class BitmapWorkerTaskBitmapConcurrency : BitmapWorkerTaskBitmap
    {
        public BitmapWorkerTaskBitmapConcurrency(ImageView imageView) : base(imageView)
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
                // A later LoadBitmap on the same view replaces the placeholder, so this task's
                // bitmap is then stale and is not shown.
                if (this == bitmapWorkerTask && imageView != null)
                {
                    imageView.SetImageBitmap(bitmap);
                }
            }
        }

        /// <summary>
        /// Returns true when a new task should start, either because no task is attached or because
        /// the attached one was for a different bitmap and has been cancelled. Returns false when
        /// the attached task already carries the same bitmap.
        /// </summary>
        public static bool cancelPotentialWork(Bitmap bitmap, ImageView imageView)
        {
            var bitmapWorkerTask = getBitmapWorkerTask(imageView);

            if (bitmapWorkerTask != null)
            {
                Bitmap bitmapData = null;
                if (bitmapWorkerTask.Data != null)
                {
                    bitmapData = bitmapWorkerTask.Data as Bitmap;
                }
                // Bitmaps are matched by GenerationId. An attached task that has not yet reached
                // its background step still has null Data, so it is cancelled as well.
                if (bitmapData == null || bitmapData.GenerationId != bitmap.GenerationId)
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
                // Only an exact AsyncDrawable counts, not a subclass.
                if (drawable.GetType() == typeof (AsyncDrawable))
                {
                    var asyncDrawable = (AsyncDrawable) drawable;
                    return asyncDrawable.getBitmapWorkerTask();
                }
            }
            return null;
        }

        public static void LoadBitmap(Bitmap bitmap, ImageView imageView, Bitmap placeHolder)
        {
            if (cancelPotentialWork(bitmap, imageView))
            {
                var task = new BitmapWorkerTaskBitmapConcurrency(imageView);
                // The placeholder goes on the view before Execute, so the identity check in
                // OnPostExecute finds this task when it completes.
                var asyncDrawable = new AsyncDrawable(imageView.Resources, placeHolder, task);
                imageView.SetImageDrawable(asyncDrawable);
                task.Execute(bitmap);
            }
        }
    }
}
