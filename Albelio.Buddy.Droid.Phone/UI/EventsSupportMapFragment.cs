/*
 * Wraps the Google Maps support fragment so a transparent full-size FrameLayout is laid over the
 * map view. It raises OnCreatedEvent once OnActivityCreated has run, so subscribers learn when the
 * hosting activity exists.
 */
using System;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;
using Albelio.Buddy.Portables.Models.Buddy;
using Android.App;

namespace Albelio.Buddy.Droid.Phone.UI
{
    public class EventsSupportMapFragment : SupportMapFragment
    {
        #region Event Property
        public event EventHandler OnCreatedEvent;
        #endregion
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var mapView = base.OnCreateView(inflater, container, savedInstanceState);

            // The cast below assumes the map view is a ViewGroup; the overlay is added last, so it
            // sits on top and fills the map.
            var touchView = new FrameLayout(base.Activity);
            touchView.SetBackgroundColor(Android.Graphics.Color.Transparent);

            ((ViewGroup)mapView).AddView(touchView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

            return mapView;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Handlers attached after this point are not called for this fragment instance.
            if (OnCreatedEvent != null)
                OnCreatedEvent(this, EventArgs.Empty);
        }
    }
}
