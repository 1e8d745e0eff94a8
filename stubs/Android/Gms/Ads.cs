// Stand-in for Google Play services ads (Android.Gms.Ads, the AdMob banner). Nothing is fetched:
// the AdView records its size, unit id, its loads and whether it is paused or destroyed, and the host's
// screen shows it as one banner line.
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdSize : Java.Lang.Object
    {
        /// <summary>Full width, height to suit the screen.</summary>
        public static readonly AdSize SmartBanner = new AdSize("SMART_BANNER");

        readonly string name;
        AdSize(string name) { this.name = name; }

        public override string ToString() => name;
    }

    public class AdRequest : Java.Lang.Object
    {
        AdRequest() { }

        public class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }

        public int LoadCount { get; private set; }
        public bool IsPaused { get; private set; }
        public bool IsDestroyed { get; private set; }
        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest request)
        {
            if (AdSize == null || AdUnitId == null)
                throw new Java.Lang.RuntimeException("IllegalStateException: The ad size and ad unit ID must be set before loadAd is called.");
            LoadCount++;
        }

        public void Pause() => IsPaused = true;
        public void Resume() => IsPaused = false;
        public void Destroy() => IsDestroyed = true;

        /// <summary>The banner line the host's screen prints.</summary>
        public override string Describe() =>
            "banner " + (AdSize?.ToString() ?? "(no size)") + " unit=" + (AdUnitId ?? "(none)") + " loads=" + LoadCount +
            (IsDestroyed ? " destroyed" : IsPaused ? " paused" : LoadCount > 0 ? " showing" : " empty");
    }
}
