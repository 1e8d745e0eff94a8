/*
 * Supplies a list with one row per category, sorted by name once when the adapter is built. Rows
 * are recycled through a holder kept in the view's tag. The click handler added at inflation reads
 * whichever category the row currently shows, flips its checked flag, then raises
 * OnCheckedCategory with that category as sender.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Portables.Models.Buddy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Albelio.Buddy.Droid.Phone.UI.Categories
{
    public class CategoriesAdapter : BaseAdapter<Category>
    {
        #region FIELDS

        private readonly List<Category> data;
        private readonly Context context;

        #endregion

        #region CONSTRUCTORES

        public CategoriesAdapter(Context context, IEnumerable<Category> categories)
            : base()
        {
            // The sorted copy fixes the order that the indexer, Count and GetView positions all
            // refer to.
            this.data = categories.OrderBy(s => s.Name).ToList();
            this.context = context;
        }

        #endregion

        #region EVENTOS

        public EventHandler OnCheckedCategory { get; set; }

        #endregion

        #region BASE ADAPTER

        /// <summary>
        /// Ids follow the sorted position, not any identifier of the category.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override Category this[int index]
        {
            get { return data[index]; }
        }

        public override int Count
        {
            get { return data.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            {
                ViewHolder holder = new ViewHolder();
                if (view == null)
                {
                    LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                    view = inflater.Inflate(Resource.Layout.CategoryItemLayout, null);
                    holder.NameTextView = view.FindViewById<TextView>(Resource.Id.categoryItemTextView);
                    holder.CategoryCheckBox = view.FindViewById<CheckBox>(Resource.Id.categoryItemCheckBox);
                    view.Tag = holder;
                    // Added only when a view is inflated, so each view gets it once. It uses
                    // holder.Category at click time, not the category the row showed at inflation.
                    holder.CategoryCheckBox.Click += (object sender, EventArgs args) =>
                    {
                        holder.Category.IsChecked = !holder.Category.IsChecked;
                        if (OnCheckedCategory != null)
                            OnCheckedCategory(holder.Category, EventArgs.Empty);
                    };
                }
                else
                {
                    holder = view.Tag as ViewHolder;
                }

                // Rebinding on every call, for new and recycled views alike, keeps the click
                // handler on this position's category.
                holder.Category = data[position];

                if (!holder.Category.HasChild)
                {
                    holder.CategoryCheckBox.Focusable = false;
                    holder.CategoryCheckBox.FocusableInTouchMode = false;
                    holder.CategoryCheckBox.Clickable = true;
                }
                
                holder.NameTextView.Text = holder.Category.Name;
                // Categories with children hide the check box but keep its space in the layout.
                // Their Checked value is left as the recycled view had it.
                if (holder.Category.HasChild)
                {
                    holder.CategoryCheckBox.Visibility = ViewStates.Invisible;
                }
                else
                {
                    holder.CategoryCheckBox.Visibility = ViewStates.Visible;
                    holder.CategoryCheckBox.Checked = holder.Category.IsChecked;
                }
            }
            return view;
        }

        #endregion
    }
}
