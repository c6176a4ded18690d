using System.Text.RegularExpressions;
using QuickGolf.Example;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

namespace QuickGolf.Tests
{
    /// <summary>
    /// The jobs that the scene does not start, through their public calls.
    /// </summary>
    public class PartsTests : FreshScene
    {
        [Fact]
        public void LevelFindsItsEdgesMarkersCoinAndFlag()
        {
            var levelTrans = new Scene().Level;
            var between = new Level(levelTrans, Level.LevelTypes.BetweenLevels);
            Assert.Null(between.CoinObj);
            Assert.Null(between.Flag);

            var level = new Level(levelTrans, Level.LevelTypes.ForPlay);
            Assert.Equal("FieldPt1", level.FieldL.name);
            Assert.Equal("FieldPt4", level.FieldR.name);
            Assert.Equal(3, level.MeshRVertices.Length);
            Assert.True(level.IsLevelUp);
            Assert.Equal(3, level.TopY);
            Assert.Equal(-5, level.ButtomY);
            Assert.Equal(new Vector3(1, -2, 0), level.BallPos);
            Assert.Equal("Flag", level.Flag.name);

            level.CoinObj.Value = 7;
            level.SetActive(false);
            Assert.Equal("7", level.CoinObj.TextM.text);
            Assert.False(level.IsActive);
            level.CoinObj.SetValue(12);
            Assert.Equal("12", level.CoinObj.TextM.text);
            Assert.Equal(12, level.CoinObj.Value);
        }

        private static Transform ThemeEntry(bool withPrice)
        {
            var entry = Scene.Make("ThemeWinter").transform;
            Scene.Make("ThemeNameText", entry).AddComponent<Text>().text = "Winter";
            var select = Scene.Make("BtnSelectTheme", entry);
            select.AddComponent<Button>();
            select.AddComponent<Image>();
            Scene.Make("Label", select.transform).AddComponent<Text>();
            var coins = Scene.Make("BtnCoinsNeedTheme", entry);
            coins.AddComponent<Button>();
            Scene.Make("Icon", coins.transform);
            if (withPrice) Scene.Make("Price", coins.transform).AddComponent<Text>();
            return entry;
        }

        [Fact]
        public void ThemeEntrySwitchesBetweenActiveSelectAndNeedCoins()
        {
            var theme = new MenuTheme(ThemeEntry(true));
            Assert.Equal("Winter", theme.Name);
            theme.SetCoins(150);
            Assert.Equal("150", theme.BtnCoinsNeed.transform.GetChild(1).GetComponent<Text>().text);

            theme.ChangeState(MenuTheme.States.Active);
            Assert.Equal("ACTIVE", theme.TxtInBtnSelect.text);
            Assert.Equal(205 / 255f, theme.ImgBtnSelect.color.g);
            Assert.True(theme.BtnSelect.activeSelf);
            Assert.False(theme.BtnCoinsNeed.activeSelf);

            theme.ChangeState(MenuTheme.States.Select);
            Assert.Equal("SELECT", theme.TxtInBtnSelect.text);
            Assert.Equal(Color.white, theme.ImgBtnSelect.color);

            theme.ChangeState(MenuTheme.States.NeedCoins);
            Assert.False(theme.BtnSelect.activeSelf);
            Assert.True(theme.BtnCoinsNeed.activeSelf);
            Assert.Equal(MenuTheme.States.NeedCoins, theme.CurrentState);
        }

        [Fact]
        public void ThemeEntryWithoutPriceLabelLogsAndStillStoresCoins()
        {
            MenuTheme theme = null;
            Assert.Contains("Error: Can't find coins in Winter", Logged(() => theme = new MenuTheme(ThemeEntry(false))));
            theme.SetCoins(150);
            Assert.Equal(150, theme.CoinsNeed);
        }

        [Fact]
        public void InitDataReadsTheShippedSettings()
        {
            var initData = new InitData();
            Assert.Equal("rate-url-android", initData.Rate.urlAndroid);
            Assert.Equal("admob-ios-id", initData.Ads.admobIdIOS);
        }

        [Fact]
        public void AdmobTakesThePlatformsIdAndShowsTheInterstitial()
        {
            var ads = AdsCtrl.GetInstance();
            Engine.SetPlatform(RuntimePlatform.IPhonePlayer);
            Assert.Contains("interstitial admob-ios-id shown", Logged(() =>
            {
                new Scene();
                RunFrames(2);
                ads.AdmobShowinterstitial();
            }));

            Engine.SetPlatform(RuntimePlatform.Android);
            ads.InitAdmob(new InitData());
            Assert.DoesNotContain("not loaded", Logged(ads.AdmobShowinterstitial));
            RunFrames(1);
            Assert.Contains("interstitial admob-android-id shown", Logged(ads.AdmobShowinterstitial));
            RunFrames(1);
            Assert.Contains("interstitial admob-android-id shown", Logged(ads.AdmobShowinterstitial));
        }

        [Fact]
        public void ChartboostCachesBeforeEachShow()
        {
            var ads = AdsCtrl.GetInstance();
            Assert.Contains("Chartboost: interstitial cached", Logged(() =>
            {
                new Scene();
                Engine.RunFrame(0.1f);
            }));
            var log = Logged(() =>
            {
                ads.ShowChartboost();
                ads.ShowChartboost();
            });
            Assert.Equal(2, Regex.Matches(log, "interstitial shown").Count);
        }

        [Fact]
        public void RewardedVideoRewardsOnlyAFinishedVideoFromTheReadyPlacement()
        {
            var ads = AdsCtrl.GetInstance();
            var rewards = 0;
            AdsCtrl.OnRewVideoFinished += () => rewards++;
            Advertisement.ReadyPlacements.Clear();
            Assert.Equal("", Logged(ads.RewardedVideo));

            Advertisement.ReadyPlacements.Add("rewardedVideoZone");
            Advertisement.ViewerResult = ShowResult.Skipped;
            Assert.Contains("rewardedVideoZone shown", Logged(ads.RewardedVideo));
            Assert.Equal(0, rewards);

            Advertisement.ReadyPlacements.Add("rewardedVideo");
            Advertisement.ViewerResult = ShowResult.Finished;
            Assert.Contains("Unity Ads: rewardedVideo shown", Logged(ads.RewardedVideo));
            Assert.Equal(1, rewards);
        }

        [Fact]
        public void HelpersFindDeepChildrenAndMarkUpText()
        {
            var root = Scene.Make("Root").transform;
            var nested = Scene.Make("Nested", Scene.Make("Middle", Scene.Make("Top", root).transform).transform).transform;
            Assert.Same(nested, root.FindDeepChild("Nested"));
            Assert.Null(root.FindDeepChild("Missing"));

            Assert.Equal("<color=red>hi</color>", "hi".StrColored(DebugColors.red));
            Assert.Equal("<size=14>hi</size>", "hi".StrSized(14));
            Assert.Equal("<b>hi</b>", "hi".StrBold());
            Assert.Equal("<i>hi</i>", "hi".StrItalics());
        }
    }
}
