// Stand-in for Android's geocoder (Mono.Android: Android.Locations): places are answered from the stand-in data
// file's "places" object, {"<query>": [lat, lng]}; an unknown place answers an empty list.
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Android.Content;

namespace Android.Locations
{
    public class Address : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public sealed class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context) { }

        public IList<Address> GetFromLocationName(string locationName, int maxResults)
        {
            var list = new List<Address>();
            if (maxResults > 0 && locationName != null && Runtime.StandIn.Data["places"] is JsonObject places
                && places[locationName] is JsonArray at && at.Count >= 2)
                list.Add(new Address { Latitude = (double)at[0], Longitude = (double)at[1] });
            return list;
        }
    }
}
