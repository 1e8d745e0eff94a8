/*
 * Feeds a grid-style view with one square image per string in the list, loading each through
 * BitmapWorkerTaskUrlConcurrency with a shared white-tinted placeholder. Recycled views are reused
 * as they are, and only the image request changes per position.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Portables.Business.Droid;
using Albelio.Buddy.Droid.Phone.UI.Async;

namespace Albelio.Buddy.Droid.Phone.UI.Prospect
{
	public class ImageAdapter:BaseAdapter {
		Context context;
		List<string> facebookPicturesIconStrings;
        Bitmap profileBitmap;

		public ImageAdapter(Context context, List<string> facebookPicturesIconStrings):base() {
			this.context = context;
            // The placeholder is built once here and shared by every cell.
            this.profileBitmap = AndroidCommon.TintBitmap (AndroidCommon.CopyDrawableToBitmap (context.Resources, Resource.Drawable.Ad1), Color.White);
            this.facebookPicturesIconStrings = facebookPicturesIconStrings;
		}

		public override int Count {
			get {
				return facebookPicturesIconStrings.Count;
			}
		}
			
        /// <summary>
        /// Items and ids are not exposed, so callers must map positions to the list themselves.
        /// </summary>
        public override Java.Lang.Object GetItem (int position)
        {
            return null;
        }
			

		public override long GetItemId (int position)
		{
			return 0;
		}

		// create a new ImageView for each item referenced by the Adapter
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			ImageView imageView;
			if (convertView == null) {  // if it's not recycled, initialize some attributes
				imageView = new ImageView (context);
				imageView.LayoutParameters = new AbsListView.LayoutParams (85, 85);
				imageView.SetScaleType (ImageView.ScaleType.CenterCrop);
				imageView.SetPadding (8, 8, 8, 8);
			} else {
				imageView = (ImageView)convertView;
			}
            // Called for recycled views too, so a reused cell is pointed at the string for its new
            // position.
            BitmapWorkerTaskUrlConcurrency.LoadBitmap(facebookPicturesIconStrings[position], imageView, profileBitmap);
			return imageView;
		}
	}
}
