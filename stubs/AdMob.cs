// Stand-in for the Google Mobile Ads (AdMob) SDK (GoogleMobileAds.Api). No ad network is reached:
// LoadAd answers AdLoaded on a later frame, Show prints and raises opened, closing and closed, and
// Destroy releases the ad.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }
    public enum Gender { Unknown, Male, Female }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    /// <summary>What a banner and an interstitial share here.</summary>
    public abstract class Ad
    {
        readonly string adUnitId;
        bool loaded, destroyed;
#pragma warning disable 67
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
#pragma warning restore 67

        protected Ad(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            // Here the request is ignored and loading always succeeds one frame later. The real
            // SDK fetches an ad and can raise AdFailedToLoad instead.
            Player.nextFrame.Add(() =>
            {
                if (destroyed) return;
                loaded = true;
                AdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>Releases the ad: it no longer loads or shows.</summary>
        public void Destroy() { destroyed = true; loaded = false; }

        public void Show()
        {
            Console.WriteLine("AdMob " + GetType().Name + " " + adUnitId + (loaded ? " shown" : " not loaded"));
            if (!loaded) return;
            if (this is InterstitialAd) loaded = false;
            // All three events fire at once here. The real SDK raises the closing events only when
            // the user dismisses the ad.
            AdOpened?.Invoke(this, EventArgs.Empty);
            AdClosing?.Invoke(this, EventArgs.Empty);
            AdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }
    }
}
