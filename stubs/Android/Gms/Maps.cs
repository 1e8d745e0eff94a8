// Stand-in for Google Play services maps (Android.Gms.Maps): SupportMapFragment, its MapView and
// the GoogleMap it gives, which keeps its markers (title, position, open info window) and camera;
// the host's screen shows them. No tiles are drawn.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public static class MapsInitializer
    {
        public static bool IsInitialized { get; private set; }
        /// <summary>Returns the Play services status code, 0 (SUCCESS).</summary>
        public static int Initialize(Context context) { IsInitialized = true; return 0; }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(CameraPosition position) { Position = position; }
        internal CameraPosition Position { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewCameraPosition(CameraPosition position) => new CameraUpdate(position);
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        readonly List<Marker> markers = new List<Marker>();
        int nextMarker;

        internal GoogleMap() { }

        /// <summary>Starts where the real map starts: 0,0 at zoom 2.</summary>
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2, 0, 0);
        internal Marker InfoWindowMarker { get; set; }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, "m" + nextMarker++, options);
            markers.Add(marker);
            return marker;
        }

        internal void RemoveMarker(Marker marker) => markers.Remove(marker);

        public void Clear()
        {
            InfoWindowMarker = null;
            foreach (var m in markers.ToList()) m.Remove();
        }

        public void MoveCamera(CameraUpdate update) => CameraPosition = update.Position;

        /// <summary>The line the host's screen prints for this map: camera, then each marker.</summary>
        public override string ToString() =>
            "camera " + CameraPosition + "; " + markers.Count + (markers.Count == 1 ? " marker" : " markers") +
            (markers.Count == 0 ? "" : ": " + string.Join(", ", markers.Select(m => m.ToString())));
    }

    /// <summary>The view a map fragment shows; the host's screen prints its camera and markers.</summary>
    public class MapView : FrameLayout
    {
        public MapView(Context context) : base(context) { Map = new GoogleMap(); }
        internal GoogleMap Map { get; }
        public override string Describe() => Map.ToString();
    }

    /// <summary>A fragment holding a map. Map is null until the fragment's view is created.</summary>
    public class SupportMapFragment : Android.Support.V4.App.Fragment
    {
        MapView mapView;

        public SupportMapFragment() { }

        public GoogleMap Map => mapView?.Map;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mapView ??= new MapView(Activity);
            return mapView;
        }
    }
}
