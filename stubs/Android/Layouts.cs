// Stand-in for Android's resource system and layout inflater (Mono.Android: Android.Resource, the aapt-built
// resource table, LayoutInflater's XML reading): the app's Resource class names its resources, and the files
// under Resources/ beside the app assembly (layout/, drawable/, values/) hold them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    /// <summary>The framework's own resources that the app uses (android.R).</summary>
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Text1 = 16908308;
        }
    }
}

namespace Android.Runtime
{
    /// <summary>The app's resource table: names from its Resource class, values from Resources/values/*.xml.</summary>
    internal static class ResourceTable
    {
        static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        static readonly Dictionary<string, Dictionary<string, int>> values = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        static readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();
        static int nextId;

        internal static string Dir { get; private set; }

        internal static void Load(Assembly app)
        {
            names.Clear(); values.Clear(); strings.Clear(); arrays.Clear();
            nextId = 0x7f7f0000;
            Dir = Path.Combine(Path.GetDirectoryName(app.Location) ?? ".", "Resources");
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null && t.Namespace == app.GetName().Name)
                ?? app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            if (resource != null)
                foreach (var kind in resource.GetNestedTypes())
                {
                    var byValue = names[kind.Name] = new Dictionary<int, string>();
                    var byName = values[kind.Name] = new Dictionary<string, int>();
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int v = (int)(f.IsLiteral ? f.GetRawConstantValue() : f.GetValue(null));
                        byName[f.Name] = v;
                        byValue.TryAdd(v, f.Name);
                    }
                }
            var valuesDir = Path.Combine(Dir, "values");
            if (Directory.Exists(valuesDir))
                foreach (var file in Directory.GetFiles(valuesDir, "*.xml").OrderBy(f => f))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        string name = (string)e.Attribute("name");
                        if (name == null) continue;
                        // Only string and string-array entries are read; other value kinds such as
                        // color, dimen, integer or plurals are skipped, so they never resolve
                        // here.
                        switch (e.Name.LocalName)
                        {
                            case "string": strings[name] = Unescape(e.Value); break;
                            case "string-array": arrays[name] = e.Elements("item").Select(i => ResolveText(i.Value)).ToArray(); break;
                        }
                    }
        }

        static string Unescape(string s) => s.Trim().Trim('"').Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

        internal static string Name(string kind, int value)
            => names.TryGetValue(kind, out var d) && d.TryGetValue(value, out var n) ? n : null;

        internal static int? Value(string kind, string name)
            => values.TryGetValue(kind, out var d) && d.TryGetValue(name, out var v) ? v : (int?)null;

        /// <summary>The value of Resource.Id.name; an id a layout names but the class lacks gets a fresh value (as aapt would give it).</summary>
        internal static int IdFor(string name)
        {
            var v = Value("Id", name);
            if (v != null) return v.Value;
            if (!names.ContainsKey("Id")) { names["Id"] = new Dictionary<int, string>(); values["Id"] = new Dictionary<string, int>(); }
            int id = nextId++;
            names["Id"][id] = name;
            values["Id"][name] = id;
            return id;
        }

        internal static string IdName(int id) => id == Android.Resource.Id.Text1 ? "android:text1" : Name("Id", id);

        internal static string GetString(int id)
        {
            var name = Name("String", id) ?? throw new Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            return strings.TryGetValue(name, out var s) ? s : throw new Content.Res.Resources.NotFoundException("String resource " + name + " is not in Resources/values");
        }

        internal static string[] GetStringArray(int id)
        {
            var name = Name("Array", id) ?? throw new Content.Res.Resources.NotFoundException("Array resource ID #0x" + id.ToString("x"));
            return arrays.TryGetValue(name, out var a) ? a : throw new Content.Res.Resources.NotFoundException("Array resource " + name + " is not in Resources/values");
        }

        /// <summary>An attribute's text: "@string/x" from the values, else the literal.</summary>
        internal static string ResolveText(string text)
        {
            if (text != null && text.StartsWith("@string/"))
            {
                var name = text.Substring(8);
                return strings.TryGetValue(name, out var s) ? s : throw new Content.Res.Resources.NotFoundException("String resource " + name + " is not in Resources/values");
            }
            return text == null ? null : Unescape(text);
        }

        internal static string DrawableFile(int id)
        {
            var name = Name("Drawable", id);
            return name == null ? null : DrawableFile(name);
        }

        internal static string DrawableFile(string name)
        {
            // Only bitmap files in the plain drawable folder are searched; Android also picks
            // density-qualified folders such as drawable-hdpi, and XML drawables.
            foreach (var ext in new[] { ".png", ".jpg", ".gif", ".webp" })
            {
                var path = Path.Combine(Dir, "drawable", name + ext);
                if (File.Exists(path)) return path;
            }
            return null;
        }

        internal static string LayoutFile(int id)
        {
            var name = Name("Layout", id) ?? throw new Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a layout");
            var path = Path.Combine(Dir, "layout", name + ".xml");
            return File.Exists(path) ? path : throw new Content.Res.Resources.NotFoundException("Layout " + name + " (Resources/layout/" + name + ".xml) is missing");
        }
    }

    /// <summary>Builds view trees from layout XML, and walks them.</summary>
    internal static class Layouts
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        /// <summary>
        /// dp and sp convert at a fixed density of 2; on a device dp follow its real density, and
        /// sp also follow the user's font scale.
        /// </summary>
        const float Density = 2f;

        internal static View Inflate(Context context, int layoutId, ViewGroup parent)
        {
            switch (layoutId)
            {
                case Android.Resource.Layout.SimpleListItem1:
                case Android.Resource.Layout.SimpleSpinnerItem:
                case Android.Resource.Layout.SimpleSpinnerDropDownItem:
                    // These framework rows become a bare TextView with id text1, without the
                    // padding, minimum height and text appearance that Android's own layouts set.
                    return new TextView(context) { Id = Android.Resource.Id.Text1, LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) };
            }
            var file = ResourceTable.LayoutFile(layoutId);
            try { return Build(context, XDocument.Load(file).Root, parent); }
            catch (Exception e) when (!(e is InflateException)) { throw new InflateException("Binary XML file " + Path.GetFileName(file) + ": " + e.Message); }
        }

        static View Build(Context context, XElement e, ViewGroup parent)
        {
            var type = ViewType(e.Name.LocalName) ?? throw new InflateException("Error inflating class " + e.Name.LocalName);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(Util.IAttributeSet) });
            var view = ctor != null ? (View)ctor.Invoke(new object[] { context, new XmlAttributes(e) })
                : (View)(type.GetConstructor(new[] { typeof(Context) }) ?? throw new InflateException("Error inflating class " + type.Name + ": no (Context) constructor")).Invoke(new object[] { context });
            Apply(context, view, e, parent);
            if (view is ViewGroup group)
                foreach (var child in e.Elements())
                {
                    var c = Build(context, child, group);
                    group.AddView(c, c.LayoutParameters);
                }
            return view;
        }

        static Type ViewType(string name)
        {
            if (!name.Contains('.'))
                return new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => typeof(View).Assembly.GetType(ns + name)).FirstOrDefault(t => t != null);
            // A dotted name matches a view type by full name ignoring case, else by a short class
            // name that only one loaded view type has; Android needs the exact class name.
            var views = AppDomain.CurrentDomain.GetAssemblies().SelectMany(SafeTypes).Where(t => typeof(View).IsAssignableFrom(t)).ToList();
            return views.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                ?? views.SingleOrDefaultIfMany(t => t.Name == name.Substring(name.LastIndexOf('.') + 1));
        }

        static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        static T SingleOrDefaultIfMany<T>(this IEnumerable<T> items, Func<T, bool> match) where T : class
        {
            var found = items.Where(match).Take(2).ToList();
            return found.Count == 1 ? found[0] : null;
        }

        /// <summary>
        /// Only id, layout_width, layout_height, visibility, text, hint, src, orientation and
        /// numColumns are applied; attributes such as padding, margins, gravity or textSize are
        /// ignored, though Android applies them.
        /// </summary>
        static void Apply(Context context, View view, XElement e, ViewGroup parent)
        {
            string Attr(string name) => (string)e.Attribute(A + name);

            var id = Attr("id");
            if (id != null) view.Id = id == "@android:id/text1" ? Android.Resource.Id.Text1 : ResourceTable.IdFor(id.Substring(id.IndexOf('/') + 1));

            var lp = parent?.GenerateDefaultLayoutParams() ?? new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            if (Attr("layout_width") is string w) lp.Width = Size(w);
            if (Attr("layout_height") is string h) lp.Height = Size(h);
            view.LayoutParameters = lp;

            switch (Attr("visibility"))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
            }
            if (view is TextView tv)
            {
                if (Attr("text") is string text) tv.Text = ResourceTable.ResolveText(text);
                if (Attr("hint") is string hint) tv.Hint = ResourceTable.ResolveText(hint);
            }
            if (view is ImageView iv && Attr("src") is string src && src.StartsWith("@drawable/")) iv.SetImageDrawable(Drawable(context, src));
            if (view is LinearLayout ll && Attr("orientation") == "vertical") ll.Orientation = Orientation.Vertical;
            if (view is GridView gv && int.TryParse(Attr("numColumns"), out var cols)) gv.NumColumns = cols;
        }

        static Graphics.Drawables.Drawable Drawable(Context context, string reference)
        {
            string name = reference.Substring(reference.IndexOf('/') + 1);
            int? id = ResourceTable.Value("Drawable", name);
            if (id != null) return context.Resources.GetDrawable(id.Value);
            string file = ResourceTable.DrawableFile(name) ?? throw new Content.Res.Resources.NotFoundException("Drawable " + name + " is missing");
            return new Graphics.Drawables.BitmapDrawable(context.Resources, Graphics.BitmapFactory.DecodeFile(file));
        }

        /// <summary>A dimension in pixels: dp and sp count twice (density 2).</summary>
        static int Size(string s)
        {
            switch (s)
            {
                case "match_parent": return ViewGroup.LayoutParams.MatchParent;
                case "wrap_content": return ViewGroup.LayoutParams.WrapContent;
            }
            foreach (var (unit, factor) in new[] { ("dip", Density), ("dp", Density), ("sp", Density), ("px", 1f) })
                if (s.EndsWith(unit) && float.TryParse(s.Substring(0, s.Length - unit.Length), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v))
                    return (int)Math.Round(v * factor);
            // The units in, mm and pt, and text that does not parse, give 0 here, while Android
            // supports those units.
            return 0;
        }

        /// <summary>The view and everything under it (list rows included), parents first.</summary>
        internal static IEnumerable<View> Walk(View root)
        {
            yield return root;
            foreach (var c in root.Children.ToList())
                foreach (var v in Walk(c)) yield return v;
        }

        /// <summary>Visible, and so are all its parents.</summary>
        internal static bool IsShown(View v)
        {
            // A view whose parent chain ends without an attached window still counts as shown
            // here; Android's isShown gives false for a view not attached to a window.
            for (var p = v; p != null; p = p.Parent as View)
                if (p.Visibility != ViewStates.Visible) return false;
            return true;
        }

        sealed class XmlAttributes : Util.IAttributeSet
        {
            readonly XElement e;
            public XmlAttributes(XElement e) { this.e = e; }
            public string GetAttributeValue(string ns, string name) => (string)e.Attribute(XNamespace.Get(ns ?? "") + name);
        }
    }
}
