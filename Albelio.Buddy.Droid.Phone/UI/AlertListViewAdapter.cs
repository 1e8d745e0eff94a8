/*
 * Feeds a fixed list of strings to an Android list view, one row per string, using the platform's
 * single-text row layout. The strings are copied into a list at construction, so later changes to
 * the source sequence do not show, and each row's id is its position.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Albelio.Buddy.Droid.Phone.UI
{
    class AlertListViewAdapter : BaseAdapter<string>
    {
        private readonly Activity context;
        private readonly List<string> listDataItem;
        
        public AlertListViewAdapter(Activity context, IEnumerable<string> listDataItem)
        {
            this.context = context;
            this.listDataItem = listDataItem.ToList();
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Rows that scroll off screen come back as convertView and are reused, so only a fresh
            // row is inflated from the built-in layout, with no parent.
            if (convertView == null)
                convertView = context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
            // Text1 is the text view inside that built-in row layout.
            var channelTitle = convertView.FindViewById<TextView>(Android.Resource.Id.Text1);
            channelTitle.SetText(this[position], TextView.BufferType.Normal);
            return convertView;
        }

        public override int Count
        {
            get { return this.listDataItem.Count; }
        }

        public override string this[int index]
        {
            get { return this.listDataItem[index]; }
        }
    }
}
