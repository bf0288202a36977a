// Stand-in for the Chartboost ads SDK (ChartboostSDK). No ad network is reached: caching a location
// loads an ad there, show* prints what it shows and uses the ad up, and a rewarded video, once
// shown, raises didCompleteRewardedVideo.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
        public static readonly CBLocation GameOver = new CBLocation("Game Over");
        public static readonly CBLocation LevelComplete = new CBLocation("Level Complete");
        public static readonly CBLocation Pause = new CBLocation("Pause");
        public static readonly CBLocation Achievements = new CBLocation("Achievements");

        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        /// <summary>The reward a completed video reports.</summary>
        const int VideoReward = 100;
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> moreApps = new HashSet<CBLocation>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        /// <summary>
        /// Caching succeeds at once here, while the real SDK loads over the network and can fail.
        /// </summary>
        public static void cacheInterstitial(CBLocation location) { interstitials.Add(location); }
        public static void cacheRewardedVideo(CBLocation location) { rewardedVideos.Add(location); }
        public static void cacheMoreApps(CBLocation location) { moreApps.Add(location); }
        public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }
        public static bool hasRewardedVideo(CBLocation location) { return rewardedVideos.Contains(location); }
        public static bool hasMoreApps(CBLocation location) { return moreApps.Contains(location); }

        public static void showInterstitial(CBLocation location)
        {
            Show(interstitials, "interstitial", location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            // Here any shown video counts as completed at once, with a fixed reward. The real SDK
            // reports completion only after the user watches it through.
            if (Show(rewardedVideos, "rewarded video", location))
                didCompleteRewardedVideo?.Invoke(location, VideoReward);
        }

        static bool Show(HashSet<CBLocation> cache, string kind, CBLocation location)
        {
            bool loaded = cache.Remove(location);
            Console.WriteLine("Chartboost " + kind + " at " + location + (loaded ? " shown" : " not loaded"));
            return loaded;
        }

        internal static void Reset()
        {
            interstitials.Clear();
            rewardedVideos.Clear();
            moreApps.Clear();
            didCompleteRewardedVideo = null;
        }
    }
}
