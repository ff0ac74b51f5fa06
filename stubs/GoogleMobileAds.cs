// Stand-in for GoogleMobileAds.Api (AdMob): every request is answered at once and printed.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner, SmartBanner }

    public enum AdPosition { Bottom }

    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("[admob] initialized " + appId);
    }

    public class AdRequest
    {
        readonly List<string> testDevices = new();

        public override string ToString() => testDevices.Count == 0 ? "" : " for test devices " + string.Join(", ", testDevices);

        public class Builder
        {
            readonly AdRequest request = new();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class BannerView(string adUnitId, AdSize adSize, AdPosition position)
    {
        readonly string banner = "[admob] banner " + adUnitId + " " + adSize + " " + position;
        public void LoadAd(AdRequest request) => Console.WriteLine(banner + " loaded" + request);
        public void Destroy() => Console.WriteLine(banner + " destroyed");
    }

    public class InterstitialAd(string adUnitId)
    {
        public event EventHandler<EventArgs> OnAdLoaded;

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[admob] interstitial " + adUnitId + " loaded" + request);
            // The stub raises OnAdLoaded at once, inside LoadAd; the real AdMob SDK loads over the
            // network and raises it later, or not at all if loading fails.
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show() => Console.WriteLine("[admob] interstitial " + adUnitId + " shown");
    }
}
