/*
 * Tests the ad module end to end on the in-memory UnityEngine and ad classes, either by running
 * Program.Main or by adding AdsManager directly, and asserts on the console log. xUnit builds a
 * new instance for each test. Its constructor resets every static host, PlayerPrefs, Vungle and
 * rewarded-video value and sends Console output to that instance's own StringWriter. Most checks
 * go through InOrder, so they fix the order of loads, shows, plays and scene changes, not just
 * their presence.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests
{
    private readonly StringWriter output = new StringWriter();

    public AdsTests()
    {
        UnityHost.Reset();
        Console.SetOut(output);
    }

    private string Run(params string[] args)
    {
        Program.Main(args);
        return output.ToString();
    }

    /// <summary>
    /// Each fragment is searched for from just past the previous match, so fragments must appear in
    /// the given order without overlapping, with any text allowed between them. For example, in the
    /// log 'ab closed ab', 'closed' then 'ab' match at 3 and 10, while 'closed' twice fails.
    /// </summary>
    private static void InOrder(string log, params string[] lines)
    {
        var at = 0;
        foreach (var line in lines)
        {
            at = log.IndexOf(line, at, StringComparison.Ordinal);
            Assert.True(at >= 0, "missing in order: " + line + "\n" + log);
            at += line.Length;
        }
    }

    [Fact]
    public void LoadingSceneHandsTrimmedIdsOverLoadsAdsAndShowsTheLoadingAdBeforeSceneOne()
    {
        // Clearing the callback first means the closing NotNull can only pass if the run assigns
        // it.
        AdsTypeAndDefaultSetting.AdsClosedEvent = null;
        // The spaced value goes into the AdInitialization field unchanged; the expected 'banner
        // top' line requires the spaces to be gone by the time the banner loads.
        var log = Run("AdmobBannerIdTop=  top  ");
        InOrder(log, "AdMob interstitial sample-AdmobInterstitialId: loaded", "AdMob rewarded video sample-AdmobrewardBasedVideoId: loaded",
            "AdMob banner top at Top (320x50): shown", "Vungle: loaded DEFAULT-PLACEMENT_ID",
            "AdMob interstitial sample-AdmobInterstitialId: shown", "closed", "Scene 1 loaded at 5s");
        Assert.NotNull(AdsTypeAndDefaultSetting.AdsClosedEvent);
    }

    [Fact]
    public void RemovedAdsLoadNoAdAndOpenTheNextSceneAfterTwoSeconds()
    {
        // Set before Run so the flag is already present when Start runs; scene 1 must then open at
        // 2s rather than 5s.
        PlayerPrefs.SetInt("Removeads", 1);
        var log = Run();
        Assert.DoesNotContain("AdMob", log);
        Assert.DoesNotContain("loaded DEFAULT-PLACEMENT_ID", log);
        Assert.Contains("Scene 1 loaded at 2s", log);
    }

    [Fact]
    public void AdsManagerStartsVungleHooksTheRewardedVideoAndLoadsPlacementsAfterThreeSeconds()
    {
        new GameObject("AdsManager").AddComponent<AdsManager>();
        // Two advances bracket the three-second delay. Start runs in the first, and the host fires
        // invokes due at or before the end of an advance, so placements must be unavailable at 2s
        // and available at exactly 3s.
        UnityHost.Advance(2f);
        Assert.False(Vungle.isAdvertAvailable(AdsManager.VungleInterstitalId));
        UnityHost.Advance(1f);
        Assert.True(Vungle.isAdvertAvailable(AdsManager.VungleInterstitalId) && Vungle.isAdvertAvailable(AdsManager.VungleRewardedId));
        AdsManager.AdmobrewardBasedVideoId = "video";
        AdsManager.Instance.LoadAdmobRewardBasedVideo();
        InOrder(output.ToString(), "Vungle: started VUNGLE_APP_ID with DEFAULT-PLACEMENT_ID, INTERSTITIAL-PLACEMENT_ID, REWARDED-PLACEMENT_ID",
            "HandleRewardBasedVideoLoaded event received");
    }

    [Fact]
    public void TheFirstAdsManagerStaysTheInstanceAcrossSceneLoadsAndASecondIsDestroyed()
    {
        Run();
        var first = AdsManager.Instance;
        // A second AdsManager is expected to destroy itself before AddComponent returns, so the
        // component compares equal to null through the == operator of UnityEngine.Object, which
        // treats destroyed objects as null.
        Assert.True(new GameObject("AdsManager").AddComponent<AdsManager>() == null);
        SceneManager.LoadScene(2);
        // LoadScene destroys every object not kept by DontDestroyOnLoad, so the first manager must
        // have been kept.
        Assert.True(first != null);
        Assert.Same(first, AdsManager.Instance);
    }

    [Fact]
    public void BannersShowAtTheirPlacesWithTheirIdsHideAndAreDestroyed()
    {
        // The expected lines require a large 300x250 banner to be destroyed before a small 320x50
        // one is shown at the same place with the same id.
        var log = Run("ShowAdmobSmallBannerTopRight", "HideAdmobSmallBannerAtTopRight", "ShowAdmobBannerAtBottom", "ShowAdmobLargeBannerAtBottomLeft",
            "ShowAdmobLargeBannerAtBottomLeft_As_Small", "ShowAdmobLargeBannerAtBottomRight", "ShowAdmobLergeBannerAtBottomRight_As_Small",
            "HideAdmobLargeBannerAtBottomLeft", "HideAdmobLargeBannerAtBottomRight", "HideAdmobSmallBannerAtTopLeft",
            "DestroyAdmobBannerAtTop", "DestroyAdmobBannerAtBottomLeft", "DestroyAdmobBannerAtBottomRight");
        InOrder(log, "sample-AdmobBannerIdTop at TopRight (320x50): shown", "sample-AdmobBannerIdTop at TopRight (320x50): hidden",
            "sample-AdmobBannerIdBottom at Bottom (320x50): shown", "sample-AdmobBannerIdLeft at BottomLeft (300x250): shown",
            "sample-AdmobBannerIdLeft at BottomLeft (300x250): destroyed", "sample-AdmobBannerIdLeft at BottomLeft (320x50): shown",
            "sample-AdmobBannerIdRight at BottomRight (300x250): shown", "sample-AdmobBannerIdRight at BottomRight (300x250): destroyed",
            "sample-AdmobBannerIdRight at BottomRight (320x50): shown", "BottomLeft (320x50): hidden", "BottomRight (320x50): hidden",
            "Bottom (320x50): hidden", "Bottom (320x50): destroyed", "BottomLeft (320x50): destroyed", "BottomRight (320x50): destroyed");
    }

    [Fact]
    public void NativeExpressAdsShowAtBottomLeftAndRightAndHide()
    {
        var log = Run("ShowAdmobNativeExpressAdViewAtBottomLeft", "ShowAdmobNativeExpressAdViewAtBottomRight",
            "HideAdmobNativeExpressAdViewAtBottomLeft", "DestroyAdmobNativeExpressAtBottomRight");
        InOrder(log, "native express ad sample-AdmobNativeExpressIdAtBottomLeft at BottomLeft (280x250): shown", "HandleNativeExpressAdAdLoaded",
            "native express ad sample-AdmobNativeExpressIdAtBottomRight at BottomRight (280x250): shown",
            "BottomLeft (280x250): hidden", "BottomRight (280x250): hidden");
    }

    [Fact]
    public void InterstitialShowsClosesAndReloadsInTheGameScene()
    {
        var log = Run("ShowAdmobInterstitial", "ShowGameLoadingAds", "DestroyInterstitial", "ShowAdmobInterstitial");
        InOrder(log, "> ShowAdmobInterstitial", "interstitial sample-AdmobInterstitialId: shown", "closed", "loaded",
            "> ShowGameLoadingAds", "shown", "closed", "loaded", "> DestroyInterstitial", "destroyed",
            "> ShowAdmobInterstitial", "destroyed", "interstitial sample-AdmobInterstitialId: loaded");
        // The final show follows DestroyInterstitial, so after it only a destroy and a reload may
        // appear, never 'shown'.
        Assert.DoesNotContain("shown", log.Substring(log.LastIndexOf("> ShowAdmobInterstitial")));
        Assert.DoesNotContain("Exception", log);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AnEmptyInterstitialIdFailsShowsNothingAndIsLoadedAgainOnShow()
    {
        // 'AdmobInterstitialId=' sets the id to the empty string, which Ad.LoadAd refuses with 'No
        // ad unit id'; scene 1 is then expected at 6s instead of 5s.
        var log = Run("AdmobInterstitialId=", "ShowAdmobInterstitial");
        InOrder(log, "HandleInterstitialFailedToLoad event received with message: No ad unit id", "Scene 1 loaded at 6s",
            "> ShowAdmobInterstitial", "HandleInterstitialFailedToLoad event received with message: No ad unit id");
        // A show with an empty id would print 'interstitial : shown', since Ad.Say writes the
        // empty id between two spaces.
        Assert.DoesNotContain("interstitial : shown", log);
    }

    [Fact]
    public void RewardedVideoPaysTheRewardAndReloadsOnClose()
    {
        var log = Run("ShowAdmobRewardBasedVideo");
        InOrder(log, "> ShowAdmobRewardBasedVideo", "rewarded video sample-AdmobrewardBasedVideoId: shown",
            "HandleRewardBasedVideoRewarded event received for 10 coins", "closed", "rewarded video sample-AdmobrewardBasedVideoId: loaded");
        Assert.DoesNotContain("GUI window", log);
    }

    [Fact]
    public void VunglePlacementsLoadAndPlayAndRewardedLoadsWhenNoneIsAvailable()
    {
        // No Advance is made, so no Start or Invoke runs, and every expected line must come from
        // Awake and these eight calls; the first VungleDefault finds its placement not yet loaded.
        new GameObject("AdsManager").AddComponent<AdsManager>();
        var ads = AdsManager.Instance;
        ads.Vunglerewarded();
        ads.Vunglerewarded();
        ads.VungleIntertital();
        ads.VungleDefault();
        ads.LoadVungleDefault();
        ads.VungleDefault();
        ads.LoadVungleIntertital();
        ads.LoadVungleRewarded();
        InOrder(output.ToString(), "loaded REWARDED-PLACEMENT_ID", "loaded INTERSTITIAL-PLACEMENT_ID", "played REWARDED-PLACEMENT_ID",
            "loaded REWARDED-PLACEMENT_ID", "loaded INTERSTITIAL-PLACEMENT_ID", "played INTERSTITIAL-PLACEMENT_ID",
            "DEFAULT-PLACEMENT_ID is not playable", "loaded DEFAULT-PLACEMENT_ID", "played DEFAULT-PLACEMENT_ID",
            "loaded INTERSTITIAL-PLACEMENT_ID", "loaded REWARDED-PLACEMENT_ID");
    }

    [Fact]
    public void BackPressPlaysVungleDefaultThenInterstitialThenNothing()
    {
        var log = Run("BackPress", "BackPress", "BackPress");
        InOrder(log, "> BackPress", "played DEFAULT-PLACEMENT_ID", "> BackPress", "played INTERSTITIAL-PLACEMENT_ID",
            "> BackPress", "INTERSTITIAL-PLACEMENT_ID is not playable");
        // From the first BackPress on, no AdMob ad may be shown.
        Assert.DoesNotContain("shown", log.Substring(log.IndexOf("> BackPress")));
    }

    [Fact]
    public void BackPress1ShowsTheAdmobInterstitialWhenNoVunglePlacementIsPlayable()
    {
        var log = Run("BackPress1", "BackPress1", "BackPress1");
        InOrder(log, "> BackPress1", "played DEFAULT-PLACEMENT_ID", "> BackPress1", "played INTERSTITIAL-PLACEMENT_ID",
            "> BackPress1", "interstitial sample-AdmobInterstitialId: shown", "INTERSTITIAL-PLACEMENT_ID is not playable");
    }

    [Fact]
    public void LevelPausedFallsBackToVungleDefaultThenInterstitialWhenNoAdmobInterstitialIsLoaded()
    {
        var log = Run("AdmobInterstitialId=", "LevelPaused", "LevelPaused", "LevelPaused");
        InOrder(log, "> LevelPaused", "played DEFAULT-PLACEMENT_ID", "> LevelPaused", "played INTERSTITIAL-PLACEMENT_ID", "> LevelPaused");
        // Both Vungle placements are spent after two pauses and the interstitial never loaded, so
        // the third pause must play nothing.
        Assert.DoesNotContain("played", log.Substring(log.LastIndexOf("> LevelPaused")));
    }

    [Fact]
    public void AlertWindowOpensWhenNoRewardedVideoIsLoadedAndOkClosesIt()
    {
        // 'Ok' matches no method, so Program presses the GUI button with that label, which the
        // OnGUI pass after the previous click registered; the next OnGUI pass then reports it
        // pressed.
        var log = Run("AdmobrewardBasedVideoId=", "ShowAdmobRewardBasedVideo", "Ok");
        InOrder(log, "HandleRewardBasedVideoFailedToLoad event received with message: No ad unit id", "> ShowAdmobRewardBasedVideo",
            "GUI window: Alert at (390, 260) 600x150", "GUI label: Your Advertisement Can't Load Sucessfully", "GUI button: [Ok]", "> Ok", "GUI button: [Ok] pressed");
        // Only the next frame's output is left to check, and the alert must no longer be drawn in
        // it.
        output.GetStringBuilder().Clear();
        UnityHost.Advance(1f);
        Assert.DoesNotContain("GUI window", output.ToString());
    }

    [Fact]
    public void AdshowButtonsShowAndHideTheBannerAndRunTheFallbacks()
    {
        var log = Run("banner", "Hidebanner", "intertital", "back");
        InOrder(log, "> banner", "banner sample-AdmobBannerIdTop at Top (320x50): shown", "> Hidebanner", "at Top (320x50): hidden",
            "> intertital", "interstitial sample-AdmobInterstitialId: shown", "> back", "played DEFAULT-PLACEMENT_ID");
    }

    [Fact]
    public void AnInterstitialClosedInAGameSceneTellsTheGame()
    {
        Run();
        var told = 0;
        // Subscribed after Run, so told counts only a close caused by LevelPaused, which must also
        // leave scene 1 active.
        AdsTypeAndDefaultSetting.AdsClosedEvent += () => told++;
        AdsManager.Instance.LevelPaused();
        Assert.Equal(1, told);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
