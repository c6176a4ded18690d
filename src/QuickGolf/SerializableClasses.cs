/*
 * Loads game configuration when constructed. The rate and ads settings are read from JSON text
 * assets in Resources and parsed with JsonUtility into the two serializable data classes. A
 * missing asset is logged as an error and leaves its property null, so code that reads Ads, such
 * as AdsCtrl.InitAdmob, needs both assets present.
 */
using System;
using UnityEngine;

namespace QuickGolf
{
    public class InitData
    {
        public InitData()
        {
            TextAsset rateDataTextAsset =
                Resources.Load(Constants._pathRateData) as TextAsset;
            // The cast yields null when nothing exists at the path or the asset is not text, and
            // both cases get the same log.
            if (rateDataTextAsset != null)
                Rate = JsonUtility.FromJson<RateData>(rateDataTextAsset.text);
            else
                Debug.LogError("Count find file at path Resources/" +
                               Constants._pathRateData);


            TextAsset adsDataTextAsset =
                Resources.Load(Constants._pathAdsData) as TextAsset;
            if (adsDataTextAsset != null)
                Ads = JsonUtility.FromJson<AdsData>(adsDataTextAsset.text);
            else
                Debug.LogError("Count find file at path Resources/" +
                               Constants._pathAdsData);

            if (Rate == null) Debug.LogError("Rate data is null");
            if (Ads == null) Debug.LogError("Ads data is null");
        }

        public RateData Rate { get; private set; }
        public AdsData Ads { get; private set; }
    }

    /// <summary>
    /// Fields are public so JsonUtility can fill them, and the JSON keys must match the field names
    /// exactly.
    /// </summary>
    [Serializable]
    public class RateData
    {
        public bool isEnabled;
        public String urlAndroid;
        public String urlIOS;
        public int showAfter;
    }

    [Serializable]
    public class AdsData
    {
        public bool isUnityEnabled;
        public int revivePassedLevel;
        public int reviveShowEvery;
        public int coinsRewFrequency;
        public int minCoins;
        public int maxCoins;
        public bool isAdmobEnabled;
        public String admobIdAndroid;
        public String admobIdIOS;
        public int interAdChance;
    }
}
