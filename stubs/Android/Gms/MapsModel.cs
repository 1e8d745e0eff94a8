// Stand-in for Google Play services maps, model part (Android.Gms.Maps.Model): positions, camera
// positions, marker options and the markers a GoogleMap keeps.
using System;
using System.Globalization;

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        public readonly double Latitude, Longitude;

        /// <summary>As in the real class, latitude is clamped to [-90, 90] and longitude wrapped to [-180, 180).</summary>
        public LatLng(double latitude, double longitude)
        {
            Latitude = Math.Max(-90, Math.Min(90, latitude));
            Longitude = longitude >= -180 && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
        }

        public override bool Equals(object o) => o is LatLng l && l.Latitude == Latitude && l.Longitude == Longitude;
        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);
        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "lat/lng: ({0},{1})", Latitude, Longitude);
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public readonly LatLng Target;
        public readonly float Zoom, Tilt, Bearing;

        /// <summary>
        /// Tilt and bearing are kept exactly as given here. The Play services class requires tilt
        /// to be between 0 and 90, and it brings bearing into [0, 360).
        /// </summary>
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target ?? throw new Java.Lang.RuntimeException("NullPointerException: null camera target");
            Zoom = zoom; Tilt = tilt; Bearing = bearing;
        }

        public static Builder InvokeBuilder() => new Builder();

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "{0} zoom={1} tilt={2} bearing={3}", Target, Zoom, Tilt, Bearing);

        public sealed class Builder : Java.Lang.Object
        {
            LatLng target;
            float zoom, tilt, bearing;
            public Builder Target(LatLng location) { target = location; return this; }
            public Builder Zoom(float value) { zoom = value; return this; }
            public Builder Tilt(float value) { tilt = value; return this; }
            public Builder Bearing(float value) { bearing = value; return this; }
            public CameraPosition Build() => new CameraPosition(target, zoom, tilt, bearing);
        }
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }

        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
    }

    /// <summary>A marker on a GoogleMap. The map keeps at most one info window open.</summary>
    public sealed class Marker : Java.Lang.Object
    {
        readonly GoogleMap map;
        internal Marker(GoogleMap map, string id, MarkerOptions o)
        {
            if (o.Position == null) throw new Java.Lang.RuntimeException("IllegalArgumentException: no position in marker options");
            this.map = map; Id = id;
            Position = o.Position; Title = o.Title;
        }

        public string Id { get; }
        public LatLng Position { get; set; }
        public string Title { get; set; }
        public bool IsRemoved { get; private set; }
        public bool IsInfoWindowShown => map.InfoWindowMarker == this;

        /// <summary>Opens this marker's info window (closing any other); a marker without a title has none.</summary>
        public void ShowInfoWindow() { if (!IsRemoved && Title != null) map.InfoWindowMarker = this; }
        public void HideInfoWindow() { if (IsInfoWindowShown) map.InfoWindowMarker = null; }
        public void Remove() { HideInfoWindow(); IsRemoved = true; map.RemoveMarker(this); }

        public override string ToString() =>
            "\"" + Title + "\" " + Position + (IsInfoWindowShown ? " [info window]" : "");
    }
}
