/*
 * Placeholder bitmap drawable that also points back to the task loading the real image, so a
 * view's current loader can be found from the drawable it shows.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Albelio.Buddy.Droid.Phone.UI.Async
{
    public class AsyncDrawable : BitmapDrawable
    {
        private WeakReference bitmapWorkerTaskReference;

        public AsyncDrawable(Resources res, Bitmap bitmap, BitmapWorkerTaskResource bitmapWorkerTask)
            : base(res, bitmap)
        {
            // Held weakly so the drawable does not keep the task alive; the getter returns null
            // once the task has been collected.
            bitmapWorkerTaskReference = new WeakReference(bitmapWorkerTask);
        }

        public BitmapWorkerTaskResource getBitmapWorkerTask()
        {
            return bitmapWorkerTaskReference.Target as BitmapWorkerTaskResource;
        }
    }
}
