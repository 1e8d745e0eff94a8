/*
 * Builds an AdMob banner view with a given size and ad unit, and starts loading an ad into it;
 * because the second method is an extension, the two calls can chain.
 */
using Android.Content;
using Android.Gms.Ads;
using Android.Util;

namespace Albelio.Buddy.Droid.Phone.UI
{
    public static class AdMobWrapper
    {
        public static AdView ConstructStandardBanner(Context con, AdSize adsize, string UnitID)
        {
            AdView ad = new AdView(con);
            ad.AdSize = adsize;
            ad.AdUnitId = UnitID;
            return ad;
        }

        public static AdView CustomBuild(this AdView ad)
        {
            // No options are set on the builder, so the ad loads with a default request.
            AdRequest.Builder adReq = new AdRequest.Builder();

            AdRequest req = adReq.Build();
            ad.LoadAd(req);

            return ad;
        }
    }
}
