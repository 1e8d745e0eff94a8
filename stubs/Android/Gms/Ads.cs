// Stand-in for Google Play services ads (Android.Gms.Ads, the AdMob banner). Nothing is fetched:
// the AdView records its size, unit id and each LoadAd, Pause, Resume and Destroy, and the host's
// screen shows it as one banner line.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdSize : Java.Lang.Object
    {
        public const int FullWidth = -1, AutoHeight = -2;
        public static readonly AdSize Banner = new AdSize(320, 50, "BANNER");
        public static readonly AdSize SmartBanner = new AdSize(FullWidth, AutoHeight, "SMART_BANNER");

        readonly string name;
        public AdSize(int width, int height) : this(width, height, width + "x" + height) { }
        AdSize(int width, int height, string name) { Width = width; Height = height; this.name = name; }

        public int Width { get; }
        public int Height { get; }
        public bool IsFullWidth => Width == FullWidth;
        public bool IsAutoHeight => Height == AutoHeight;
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
        AdSize adSize;
        string adUnitId;

        public AdView(Context context) : base(context) { }

        /// <summary>Everything done to the banner, in order: "size …", "unit …", "load", "pause", "resume", "destroy".</summary>
        public List<string> History { get; } = new List<string>();
        public int LoadCount { get; private set; }
        public AdRequest LastRequest { get; private set; }
        public bool IsPaused { get; private set; }
        public bool IsDestroyed { get; private set; }

        /// <summary>Like the real view, size and unit id can be set once only.</summary>
        public AdSize AdSize
        {
            get => adSize;
            set
            {
                if (adSize != null) throw new Java.Lang.RuntimeException("IllegalStateException: The ad size can only be set once on AdView.");
                adSize = value;
                History.Add("size " + value);
            }
        }

        public string AdUnitId
        {
            get => adUnitId;
            set
            {
                if (adUnitId != null) throw new Java.Lang.RuntimeException("IllegalStateException: The ad unit ID can only be set once on AdView.");
                adUnitId = value;
                History.Add("unit " + value);
            }
        }

        public void LoadAd(AdRequest request)
        {
            if (adSize == null || adUnitId == null)
                throw new Java.Lang.RuntimeException("IllegalStateException: The ad size and ad unit ID must be set before loadAd is called.");
            LastRequest = request;
            LoadCount++;
            History.Add("load");
        }

        public void Pause() { IsPaused = true; History.Add("pause"); }
        public void Resume() { IsPaused = false; History.Add("resume"); }
        public void Destroy() { IsDestroyed = true; History.Add("destroy"); }

        /// <summary>The banner line the host's screen prints.</summary>
        public override string Describe() =>
            "banner " + (adSize?.ToString() ?? "(no size)") + " unit=" + (adUnitId ?? "(none)") + " loads=" + LoadCount +
            (IsDestroyed ? " destroyed" : IsPaused ? " paused" : LoadCount > 0 ? " showing" : " empty");
    }
}
