/*
 * Checks the game's scene jobs against the stub engine. Each test starts from a reset engine with
 * freshly hooked scenes, drives loads through Load or Frames, and asserts on the active build
 * index, slider values, PlayerPrefs, component flags or captured console output. Load queues an
 * async load and runs four frames, because the stub reports 0.3, 0.6 and 0.9 and then activates on
 * the fourth. Output captures the console for a single button press, so ad calls can be matched by
 * their printed text.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.Object;

public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so the live objects, pending loads, prefs and active
    /// scene are emptied and sceneLoaded is rehooked before each one.
    /// </summary>
    public JobTests()
    {
        Engine.Reset();
        Program.Setup();
    }

    static int Active => SceneManager.GetActiveScene().buildIndex;

    static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++) Engine.Frame();
    }

    static void Load(int scene)
    {
        SceneManager.LoadSceneAsync(scene);
        // Four frames are exactly one activation: three raise progress to 0.9, and the fourth
        // swaps the scene and calls Open through sceneLoaded.
        Frames(4);
    }

    static AdManager MenuAds()
    {
        Load(1);
        return FindObjectOfType<AdManager>();
    }

    static string Output(Action press)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        press();
        // Holds only what press wrote during the call; an empty string means no ad was shown.
        return output.ToString();
    }

    [Fact]
    public void LoadingScreenLoadsCarMenuWhileItsBarFollows()
    {
        Load(0);
        var bar = FindObjectOfType<LoadingLevelScene>().levelProgressBar;
        Frames(3);
        // Three frames after activation, the loading screen's own load holds at 0.9 while scene 0
        // stays active; the next frame activates scene 1.
        Assert.Equal((0.9f, 0), (bar.value, Active));
        Engine.Frame();
        Assert.Equal(1, Active);
    }

    [Fact]
    public void BetweenLevelsLoadsTheStoredTrackPlusThree()
    {
        PlayerPrefs.SetInt("TrackIndex", 4);
        Load(2);
        var bar = FindObjectOfType<BetweenLevels>().loadingBar;
        Frames(3);
        Assert.Equal((0.9f, 2), (bar.value, Active));
        Engine.Frame();
        // A stored TrackIndex of 4 plus three gives build index 7.
        Assert.Equal(7, Active);
    }

    [Fact]
    public void LevelChoicePlaysTheTrackThroughBetweenLevels()
    {
        Load(1);
        FindObjectOfType<LevelManager>().Level(2);
        // Eight frames allow two four-frame loads back to back, first to scene 2 and then to track
        // 2 + 3 = 5.
        Frames(8);
        Assert.Equal((5, 2), (Active, PlayerPrefs.GetInt("TrackIndex")));
    }

    [Fact]
    public void SceneryTurnsByDegreesPerSecond()
    {
        var scenery = new GameObject("Scenery");
        scenery.AddComponent<CraneRotate>().speed = 30;
        scenery.AddComponent<SkyRotate>().speed = 10;
        scenery.AddComponent<WindRotate>();
        Engine.Frame(0.5f);
        // All three components turn the one shared Transform, so the asserted angles are their
        // summed turns over a single 0.5 s frame.
        Assert.Equal(new System.Numerics.Vector3(100, 15, 5), scenery.transform.eulerAngles);
    }

    [Fact]
    public void MenuOcclusionIsOnAboveQualityThreeAndFollowsAChange()
    {
        QualitySettings.SetQualityLevel(3);
        Load(1);
        var effect = FindObjectOfType<AmplifyOcclusionEffect>();
        Assert.False(effect.enabled);
        QualitySettings.SetQualityLevel(4);
        // The effect is expected to follow the new level after one frame, not only the level at
        // load.
        Engine.Frame();
        Assert.True(effect.enabled);
    }

    [Theory]
    [InlineData(5, 4, true)]
    [InlineData(4, 5, false)]
    public void GameOcclusionIsOnOnlyAtQualityFive(int atStart, int later, bool on)
    {
        QualitySettings.SetQualityLevel(atStart);
        Load(3);
        QualitySettings.SetQualityLevel(later);
        Engine.Frame();
        Assert.Equal(on, FindObjectOfType<AmplifyOcclusionEffect>().enabled);
    }

    [Fact]
    public void CarOutlivesASingleLoad()
    {
        // Created before the load, so it belongs to the outgoing scene and survives only if it is
        // marked kept.
        new GameObject("Car").AddComponent<SaveCarBetweenScene>();
        Load(5);
        Assert.NotNull(FindObjectOfType<SaveCarBetweenScene>());
    }

    [Fact]
    public void StartSceneActivatesScene18()
    {
        // StartScene is called before any frame, so the four frames cover exactly one load.
        new GameObject("Test").AddComponent<Test>().StartScene();
        Frames(4);
        Assert.Equal(18, Active);
    }

    [Fact]
    public void MenuInterstitialIsNonPersonalisedOnceConsentIsChecked()
    {
        var ads = MenuAds();
        Assert.Contains("non-personalised: False", Output(ads.ShowAd));
        PlayerPrefs.SetInt("EUCheckerAds", 1);
        // The existing manager must be told to recheck consent, while a fresh menu manager reads
        // it on its own.
        ads.CheckAdInt();
        Assert.Contains("non-personalised: True", Output(ads.ShowAd));
        ads = MenuAds();
        Assert.Contains("non-personalised: True", Output(ads.ShowAd));
        Assert.Contains("non-personalised: True", Output(ads.RewardVideoCar));
    }

    [Fact]
    public void RewardedVideoUnlocksAndSavesTheSelectedCar()
    {
        MenuAds();
        var left = FindObjectOfType<RGSK.MenuManager>();
        var ads = MenuAds();
        var menu = FindObjectOfType<RGSK.MenuManager>();
        Assert.Contains("Buggy unlocked", Output(ads.RewardVideoCar));
        // Each Open builds a new vehicle array, so the manager from the earlier load must keep its
        // Buggy locked.
        Assert.Equal((true, false), (menu.menuVehicles[1].unlocked, left.menuVehicles[1].unlocked));
        Assert.Equal(1, PlayerPrefs.GetInt("Buggy"));
        Assert.Contains("OK", Output(ads.Arrow));
    }

    [Fact]
    public void DeleteAdDestroysTheMenuInterstitial()
    {
        var ads = MenuAds();
        ads.DeleteAd();
        // An empty output means the stub's Show was never called.
        Assert.Empty(Output(ads.ShowAd));
    }

    [Fact]
    public void InGameInterstitialReadsConsentBeforeItsRequest()
    {
        PlayerPrefs.SetInt("EUCheckerAds", 1);
        Load(3);
        Assert.Contains("YOUR_INTERSTITIAL_AD_UNIT_ID shown, non-personalised: True", Output(FindObjectOfType<AdMangerInGame>().ShowAd));
    }

    [Fact]
    public void RemovedAdsShowNoInterstitialInMenuOrGame()
    {
        PlayerPrefs.SetInt("Delete_Ads", 1);
        var ads = MenuAds();
        Load(3);
        var inGame = FindObjectOfType<AdMangerInGame>();
        Assert.Empty(Output(ads.ShowAd) + Output(inGame.ShowAd));
        // With Delete_Ads at 1, both managers are expected to show nothing and to hold EmptyIn at
        // 1.
        Assert.Equal((1, 1), (ads.EmptyIn, inGame.EmptyIn));
    }
}
