/*
 * Supplies a list view with chat message rows, showing messages whose sender equals myWebGuid as
 * right-aligned bubbles and all others as left-aligned ones. The Messages setter replaces the
 * backing list and tells the view to refresh. Count, the indexer and GetView all read that list by
 * position. GetView reuses a recycled row when one is given and otherwise inflates a new one. It
 * then resets the text, colour, bubble drawable and margins on every call.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Graphics;

using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Droid.Phone.UI.Messages
{
    public class MessagesAdapter : BaseAdapter<Message>
    {
        private readonly Context context;
        private readonly Guid myWebGuid;
        /// <summary>
        /// Used as a pixel margin on the side away from the bubble, so a bubble never spans the
        /// full row width.
        /// </summary>
        private int percentWidth;

        /// <summary>
        /// Starts empty so Count is zero until a list is assigned.
        /// </summary>
        private List<Message> data = new List<Message>();
        public List<Message> Messages
        {
            set
            {
                data = value;

                this.NotifyDataSetChanged();
            }
        }

        public MessagesAdapter( Context context, Guid myWebGuid, int percentWidth )
        {
            this.context = context;
            this.myWebGuid = myWebGuid;
            this.percentWidth = percentWidth;
        }

        public override long GetItemId( int position )
        {
            // The position doubles as the id, so ids change whenever the list is replaced.
            return position;
        }

        public override Message this[int index]
        {
            get
            {
                return data[index];
            }
        }

        public override int Count
        {
            get
            {
                return data.Count;
            }
        }

        public override View GetView( int position, View convertView, ViewGroup parent )
        {
            View row = convertView;
            if ( row == null )
            {
                row = ( (LayoutInflater)context.GetSystemService( Context.LayoutInflaterService ) ).Inflate( Resource.Layout.MessageItemLayout, null );
            }

            Message currMsg = data[position];

            TextView textMsg = row.FindViewById<TextView>( Resource.Id.MessageContent );

            textMsg.Text = currMsg.Text;
            textMsg.SetTextColor( Color.Black );

            // A fresh params object on each call drops any alignment rule a recycled row kept from
            // its previous message. WrapContent lets short messages get narrow bubbles.
            RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams( ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent );

            // A CompareTo result of zero means the sender Guid equals myWebGuid.
            if ( currMsg.From.CompareTo( myWebGuid ) == 0 )
            {
                // Adding Margine on the left side so the message won't occupy the whole screen
                layoutParams.AddRule( LayoutRules.AlignParentRight );

                // Background custom
                textMsg.SetBackgroundResource( Resource.Drawable.msgBubbleRight );

                // For example, a percentWidth of 200 leaves 200 px free on the left and 5 px on
                // the right.
                layoutParams.LeftMargin = percentWidth;
                layoutParams.RightMargin = 5;
            }
            else
            {
                // Adding Margine on the right side so the message won't occupy the whole screen
                layoutParams.AddRule( LayoutRules.AlignParentLeft );

                // Background custom
                textMsg.SetBackgroundResource( Resource.Drawable.msgBubbleLeft );

                layoutParams.LeftMargin = 5;
                layoutParams.RightMargin = percentWidth;
            }

            textMsg.LayoutParameters = layoutParams;

            return row;
        }
    }
}
