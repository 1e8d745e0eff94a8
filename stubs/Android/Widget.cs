// Stand-in for Android's widget classes (Mono.Android: Android.Widget, Android.Webkit): text, buttons, check
// boxes, images, layouts, and adapter-backed lists, grids and spinners whose rows come from the adapter's GetView.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }
        public TextView(Context context, Util.IAttributeSet attrs) : base(context, attrs) { }
        protected TextView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public string Text
        {
            get => text;
            set => text = value ?? "";
        }
        public string Hint { get; set; }
        public Color CurrentTextColor { get; private set; } = Color.Black;

        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(int resid) => Text = Resources.GetString(resid);
        public void SetTextColor(Color color) => CurrentTextColor = color;

        public override string Describe() => Quote(Text);
        internal static string Quote(string s) => "\"" + (s ?? "").Replace("\n", "\\n") + "\"";

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; FocusableInTouchMode = true; }
        /// <summary>
        /// The attribute set is dropped here, as in several constructors in this file; Android's
        /// constructors apply the XML attributes to the view.
        /// </summary>
        public EditText(Context context, Util.IAttributeSet attrs) : this(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; Focusable = true; }
        public Button(Context context, Util.IAttributeSet attrs) : this(context) { }
    }

    public abstract class CompoundButton : Button
    {
        bool isChecked;
        protected CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                // No CheckedChange event is raised when the value changes, unlike Android, which
                // calls the checked-change listener.
                isChecked = value;
            }
        }
        public virtual void Toggle() => Checked = !Checked;

        /// <summary>As on Android, a click first toggles, then runs the click listeners.</summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // Always true here; Android returns whether a click listener ran, so it gives false
            // when there is none.
            return true;
        }

        public override string Describe() => (Checked ? "[x] " : "[ ] ") + Quote(Text);
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, Util.IAttributeSet attrs) : base(context) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, Util.IAttributeSet attrs) : base(context) { }
        /// <summary>A radio button is not unchecked by a tap.</summary>
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, Util.IAttributeSet attrs) : base(context, attrs) { }
        public Orientation Orientation { get; set; }
        internal protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, Util.IAttributeSet attrs) : base(context, attrs) { }
        protected FrameLayout(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        internal protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, Util.IAttributeSet attrs) : base(context, attrs) { }
    }

    public enum LayoutRules { AlignParentLeft = 9, AlignParentRight = 11 }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, Util.IAttributeSet attrs) : base(context, attrs) { }
        internal protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();
            public LayoutParams(int width, int height) : base(width, height) { }
            public void AddRule(LayoutRules verb) => rules[verb] = -1;
            public IReadOnlyDictionary<LayoutRules, int> Rules => rules;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, Util.IAttributeSet attrs) : base(context, attrs) { }

        public Drawable Drawable { get; private set; }
        public ScaleType Scale { get; private set; } = ScaleType.FitCenter;

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;
        public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(Resources, bm);
        public void SetScaleType(ScaleType scaleType) => Scale = scaleType;

        public override string Describe()
        {
            switch (Drawable)
            {
                case null: return "no image";
                case BitmapDrawable b when b.Bitmap == null: return "no image";
                case BitmapDrawable b: return "image " + (b.Bitmap.IsRecycled ? "recycled" : b.Bitmap.Width + "x" + b.Bitmap.Height);
                case ColorDrawable c: return "color " + c.Color;
                default: return "image " + Drawable.IntrinsicWidth + "x" + Drawable.IntrinsicHeight;
            }
        }

        /// <summary>How the image fits the view (a Java enum, so a class with instances).</summary>
        public sealed class ScaleType : Java.Lang.Object
        {
            readonly string name;
            ScaleType(string name) { this.name = name; }
            public static readonly ScaleType CenterCrop = new ScaleType("CENTER_CROP");
            public static readonly ScaleType FitCenter = new ScaleType("FIT_CENTER");
            public override string ToString() => name;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; Focusable = true; }
        public ImageButton(Context context, Util.IAttributeSet attrs) : this(context) { }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        Toast(string text, ToastLength duration) { Text = text; Duration = duration; }
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);
        public void Show() => Host.ShowToast(this);
    }

    // ---- adapters ----

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Action changed);
        void UnregisterDataSetObserver(Action changed);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { View GetDropDownView(int position, View convertView, ViewGroup parent); }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<Action> observers = new List<Action>();
        protected BaseAdapter() { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public void NotifyDataSetChanged() { foreach (var o in observers.ToList()) o(); }
        public void RegisterDataSetObserver(Action changed) => observers.Add(changed);
        public void UnregisterDataSetObserver(Action changed) => observers.Remove(changed);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => Host.Wrap(this[position]);
    }

    /// <summary>ArrayAdapter of Java objects: each row is the resource layout with its text set to the item's text.</summary>
    public class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly int resource;
        int dropDownResource;
        readonly List<Java.Lang.Object> items;

        public ArrayAdapter(Context context, int textViewResourceId, IList<Java.Lang.Object> objects)
        {
            this.context = context;
            resource = dropDownResource = textViewResourceId;
            items = objects.ToList();
        }

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
            => new ArrayAdapter(context, textViewResId, context.Resources.GetStringArray(textArrayResId).Select(s => (Java.Lang.Object)s).ToList());

        public void SetDropDownViewResource(int resource) => dropDownResource = resource;
        public override int Count => items.Count;
        public override Java.Lang.Object GetItem(int position) => items[position];
        public override long GetItemId(int position) => position;
        public int GetPosition(Java.Lang.Object item) => items.FindIndex(i => Equals(i, item));

        public override View GetView(int position, View convertView, ViewGroup parent) => Row(resource, position, convertView, parent);
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Row(dropDownResource, position, convertView, parent);

        View Row(int layout, int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(layout, parent, false);
            // Falls back to the child with id Text1 when the row is not itself a TextView.
            // Android's ArrayAdapter, given no text field id, requires the whole row to be a
            // TextView and throws IllegalStateException otherwise.
            var text = view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1);
            text.Text = items[position]?.ToString();
            return view;
        }
    }

    // ---- adapter views ----

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        protected AdapterView(Context context) : base(context) { }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    /// <summary>
    /// An adapter view keeps one row view per adapter position, built through GetView when the host lays the
    /// screen out (after the current UI work, as on Android) and rebuilt on NotifyDataSetChanged.
    /// </summary>
    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        T adapter;
        readonly List<View> rows = new List<View>();
        bool dirty;

        protected AdapterView(Context context) : base(context) { }

        public virtual T Adapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(DataChanged);
                adapter = value;
                adapter?.RegisterDataSetObserver(DataChanged);
                foreach (var r in rows) r.Parent = null;
                rows.Clear();
                DataChanged();
            }
        }

        public int Count => adapter?.Count ?? 0;
        public int SelectedItemPosition { get; private set; } = InvalidPosition;
        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 && SelectedItemPosition < Count ? adapter.GetItem(SelectedItemPosition) : null;
        public Java.Lang.Object GetItemAtPosition(int position) => adapter == null || position < 0 || position >= Count ? null : adapter.GetItem(position);
        public long GetItemIdAtPosition(int position) => adapter == null || position < 0 || position >= Count ? long.MinValue : adapter.GetItemId(position);

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        void DataChanged()
        {
            if (dirty) return;
            dirty = true;
            Host.Post(() => { if (dirty) Layout(); });
        }

        /// <summary>Builds the row views now if the data changed since the last layout.</summary>
        internal void Layout()
        {
            if (!dirty) return;
            dirty = false;
            int n = Count;
            for (int i = 0; i < n; i++)
            {
                var old = i < rows.Count ? rows[i] : null;
                if (old != null) old.Parent = null;
                var row = BuildRow(i, old);
                if (row != null) row.Parent = this;
                if (i < rows.Count) rows[i] = row; else rows.Add(row);
            }
            for (int i = rows.Count - 1; i >= n; i--) { if (rows[i] != null) rows[i].Parent = null; rows.RemoveAt(i); }
            OnLaidOut();
        }

        protected virtual View BuildRow(int position, View convertView) => adapter.GetView(position, convertView, this);
        internal virtual void OnLaidOut() { }

        /// <summary>The row views, one per adapter position (after layout).</summary>
        internal IReadOnlyList<View> Rows => rows;
        internal override IEnumerable<View> Children => base.Children.Concat(rows.Where(r => r != null));

        public bool PerformItemClick(View view, int position, long id)
        {
            var h = ItemClick;
            if (h == null) return false;
            h(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public virtual void SetSelection(int position) => Select(position, false);

        internal void Select(int position, bool now)
        {
            if (position < 0 || position >= Count || position == SelectedItemPosition) { if (position < 0) SelectedItemPosition = InvalidPosition; return; }
            SelectedItemPosition = position;
            // Only a Spinner raises ItemSelected here; on Android a ListView or GridView also
            // reports selection changes, such as from a keyboard.
            if (!(this is Spinner)) return;
            void fire()
            {
                if (SelectedItemPosition != position) return;
                var row = position < rows.Count ? rows[position] : null;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, row, position, adapter.GetItemId(position)));
            }
            if (now) fire(); else Host.Post(fire);
        }

    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context) { }
        public Color CacheColorHint { get; set; }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, Util.IAttributeSet attrs) : base(context) { }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, Util.IAttributeSet attrs) : base(context) { }
        public int NumColumns { get; set; } = 1;
    }

    /// <summary>A spinner shows its selected row; the first row is selected when the adapter is first laid out.</summary>
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, Util.IAttributeSet attrs) : base(context) { }
        /// <summary>
        /// Every row here comes from GetDropDownView, including the one shown as the selection;
        /// Android's spinner builds the shown selection with GetView and uses GetDropDownView only
        /// for the popup list.
        /// </summary>
        protected override View BuildRow(int position, View convertView) => Adapter.GetDropDownView(position, convertView, this);

        internal override void OnLaidOut()
        {
            if (SelectedItemPosition == InvalidPosition && Count > 0) Select(0, true);
            else if (SelectedItemPosition >= Count) Select(-1, true);
        }

        public override string Describe()
        {
            var item = SelectedItem;
            return item == null ? "nothing selected" : TextView.Quote(item.ToString()) + " (row " + SelectedItemPosition + " of " + Count + ")";
        }
    }
}

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        internal WebSettings() { }
        public bool JavaScriptEnabled { get; set; }
    }

    /// <summary>Records the address it is asked to load; nothing is fetched.</summary>
    public class WebView : Widget.AbsoluteLayout
    {
        public WebView(Android.Content.Context context) : base(context) { }
        public WebView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public void LoadUrl(string url) => Url = url;
        public override string Describe() => "web " + (Url ?? "(nothing loaded)") + (Settings.JavaScriptEnabled ? " javascript on" : " javascript off");
    }
}

namespace Android.Widget
{
    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
    }
}
