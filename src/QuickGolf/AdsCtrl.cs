/*
 * Wraps three ad services behind a lazily created singleton: AdMob interstitials, Chartboost
 * interstitials and Unity Ads rewarded videos. InitAdmob must run before AdmobShowinterstitial,
 * because it picks the platform's ad unit id and creates the first InterstitialAd. After each
 * show, or each failed attempt to show, the interstitial is replaced with a newly loaded one. A
 * rewarded video plays only when one of two placement names reports ready, and a finished view
 * raises the static OnRewVideoFinished event.
 */
using System;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

namespace QuickGolf
{
    public class AdsCtrl
    {
        /// <summary>
        /// Created by the first GetInstance call and reused by every later call.
        /// </summary>
        private static AdsCtrl instance;

        private InterstitialAd interstitial;
        private AdRequest requestInter;

        private String idInter;
        private string rewardedVideoZone;

        public AdsCtrl()
        {
        }

        public static AdsCtrl GetInstance()
        {
            if (instance == null) instance = new AdsCtrl();

            return instance;
        }

        public void InitAdmob(InitData initDataObj)
        {
            // iOS builds use admobIdIOS, and every other platform, the editor included, uses the
            // Android id.
            idInter = Application.platform == RuntimePlatform.IPhonePlayer
                ? initDataObj.Ads.admobIdIOS
                : initDataObj.Ads.admobIdAndroid;
            InterstitialRequest();
        }

        public void AdmobShowinterstitial()
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                // Preloads the next interstitial so a later show can find it loaded.
                InterstitialRequest();
            }
            else
            {
                // Nothing loaded to show this time; requests a new ad for a later show.
                InterstitialRequest();
            }
        }

        private void InterstitialRequest()
        {
            // Destroys the previous ad before replacing it, so only one InterstitialAd is held at
            // a time.
            if (interstitial != null) interstitial.Destroy();
            interstitial = new InterstitialAd(idInter);

            //Admob Inter ads implementation; 
            requestInter = new AdRequest.Builder().Build();
            interstitial.LoadAd(requestInter);
        }

        public void RequestChartboost()
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
        }

        public void ShowChartboost()
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
            Chartboost.showInterstitial(CBLocation.Default);
        }

        public void RewardedVideo()
        {
            if (IsUnityAdsReady())
            {
                var options = new ShowOptions();
                options.resultCallback = result =>
                {
                    // Skipped or failed views give no reward, because only Finished raises the
                    // event.
                    if (result == ShowResult.Finished)
                    {
                        OnRewVideoFinished();
                    }
                };

                Advertisement.Show(rewardedVideoZone, options);
            }
        }

        public bool IsUnityAdsReady()
        {
            // Tries the "rewardedVideo" placement first, then "rewardedVideoZone". Whichever name
            // is left in the field is the one RewardedVideo shows. When neither is ready, the
            // field keeps the second name and the method returns false.
            rewardedVideoZone = "rewardedVideo";
            if (Advertisement.IsReady(rewardedVideoZone))
            {
                return true;
            }

            rewardedVideoZone = "rewardedVideoZone";
            if (Advertisement.IsReady(rewardedVideoZone))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts with an empty handler, so invoking it with no subscribers does not throw.
        /// </summary>
        public static event Action OnRewVideoFinished = () => { };
    }
}
