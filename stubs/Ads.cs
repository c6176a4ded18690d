// Stand-ins for the ad SDKs (AdMob, Chartboost, Unity Ads): no ads are served; each call logs what it does.
// An AdMob interstitial finishes loading when the engine runs its next frame.
// Which Unity Ads placements are ready, and what the viewer does with a video, are set by whoever drives them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private int loadFrame = -1;
        private bool loaded => loadFrame >= 0 && Engine.frameCount > loadFrame;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            loadFrame = Engine.frameCount;
            Debug.Log("AdMob: interstitial " + adUnitId + " requested, loaded by the next frame");
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Debug.Log(loaded ? "AdMob: interstitial " + adUnitId + " shown" : "AdMob: interstitial " + adUnitId + " not loaded");
            loadFrame = -1;
        }

        public void Destroy()
        {
            loadFrame = -1;
            Debug.Log("AdMob: interstitial " + adUnitId + " destroyed");
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        private readonly string name;

        private CBLocation(string name) => this.name = name;

        public static readonly CBLocation Default = new CBLocation("Default");

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        private static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
            Debug.Log("Chartboost: interstitial cached at " + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log(cached.Remove(location) ? "Chartboost: interstitial shown at " + location : "Chartboost: nothing cached at " + location);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static HashSet<string> ReadyPlacements { get; } = new HashSet<string>();
        public static ShowResult ViewerResult { get; set; } = ShowResult.Finished;

        public static bool IsReady(string placementId) => ReadyPlacements.Contains(placementId);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads: " + placementId + " shown, " + ViewerResult);
            // The callback runs before Show returns; in Unity Ads it comes after the ad closes.
            showOptions.resultCallback?.Invoke(ViewerResult);
        }
    }
}
