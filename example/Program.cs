// The start: the engine's part. It builds each scene, runs frames and presses the buttons.
using System;
using RGSK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Must run before any load, because the hook below is what fills a scene when the stub engine
    /// activates it.
    /// </summary>
    public static void Setup()
    {
        // The build settings; the tracks follow from 3.
        SceneManager.scenesInBuild = new[] { "Loading", "CarMenu", "BetweenLevels" };
        // The stub raises this only after it has removed every object not kept, so Open rebuilds
        // the new scene from scratch on each activation.
        SceneManager.sceneLoaded = (scene, mode) => Open(scene.buildIndex);
    }

    /// <summary>
    /// Populates a scene by build index: 0 is loading, 1 the menu, 2 between levels, and every
    /// other index is treated as a game track. Each branch then gets the same camera, whose
    /// OcclusionControl is told whether it is in the menu or in a game; at 0 and 2 both flags stay
    /// false.
    /// </summary>
    static void Open(int scene)
    {
        if (scene == 0)
            new GameObject("Loading").AddComponent<LoadingLevelScene>().levelProgressBar = new GameObject("Bar").AddComponent<Slider>();
        else if (scene == 2)
            new GameObject("BetweenLevels").AddComponent<BetweenLevels>().loadingBar = new GameObject("Bar").AddComponent<Slider>();
        else if (scene == 1)
        {
            var menu = new GameObject("MenuManager").AddComponent<MenuManager>();
            menu.menuVehicles = new[] { new MenuManager.MenuVehicle { name = "Coupe" }, new MenuManager.MenuVehicle { name = "Buggy" } };
            // Index 1 selects Buggy, the car the rewarded video test expects to be unlocked and
            // saved under its name.
            menu.vehicleIndex = 1;
            new GameObject("AdManager").AddComponent<AdManager>().menumanager = menu.gameObject;
            new GameObject("LevelManager").AddComponent<LevelManager>().MenuManager = menu.gameObject;
            var scenery = new GameObject("Scenery");
            scenery.AddComponent<CraneRotate>().speed = 30;
            scenery.AddComponent<SkyRotate>().speed = 2;
            scenery.AddComponent<WindRotate>();
            new GameObject("Car").AddComponent<SaveCarBetweenScene>();
        }
        else
        {
            new GameObject("AdManager").AddComponent<AdMangerInGame>();
            new GameObject("Test").AddComponent<Test>();
        }
        var camera = new GameObject("Camera");
        camera.AddComponent<AmplifyOcclusionEffect>();
        var occlusion = camera.AddComponent<OcclusionControl>();
        occlusion.InMenu = scene == 1;
        occlusion.InGame = scene > 2;
    }

    /// <summary>
    /// Checks before each frame, so it returns without running a frame when the scene is already
    /// active, and it has no frame cap otherwise.
    /// </summary>
    static void Until(string job, int scene, Slider bar = null)
    {
        Console.Write(job);
        while (SceneManager.GetActiveScene().buildIndex != scene)
        {
            Engine.Frame();
            Console.Write(bar == null ? "." : $" {bar.value:0.0}");
        }
        Console.WriteLine($" -> scene {scene}");
    }

    public static void Main()
    {
        Setup();
        QualitySettings.SetQualityLevel(5);
        // Called directly because no load precedes the first scene, and the stub's default active
        // scene already has index 0.
        Open(0);
        Until("Loading, bar:", 1, FindObjectOfType<LoadingLevelScene>().levelProgressBar);
        // With the frame in Until that created the scenery, 1 + 49 frames of 0.02 s make 1.0 s of
        // rotation.
        for (int frame = 1; frame < 50; frame++) Engine.Frame();
        Debug.Log($"Scenery after 1 s: {FindObjectOfType<CraneRotate>().transform.eulerAngles}");
        var effect = FindObjectOfType<AmplifyOcclusionEffect>();
        Console.Write($"Menu occlusion at 5: {effect.enabled}, ");
        QualitySettings.SetQualityLevel(2);
        // One frame lets OcclusionControl react to the new level before the effect is read.
        Engine.Frame();
        Debug.Log($"at 2: {effect.enabled}");

        var ads = FindObjectOfType<AdManager>();
        Debug.Log("Menu ads");
        ads.ShowAd();
        PlayerPrefs.SetInt("EUCheckerAds", 1);
        ads.CheckAdInt();
        ads.ShowAd();
        ads.Arrow();
        ads.RewardVideoCar();
        ads.DeleteAd();
        ads.ShowAd();
        FindObjectOfType<LevelManager>().Level(2);
        Until("Level(2)", 2);
        Until("Between levels, bar:", 5, FindObjectOfType<BetweenLevels>().loadingBar);
        Debug.Log($"Car kept: {FindObjectOfType<SaveCarBetweenScene>() != null}");
        Console.Write("In game: ");
        FindObjectOfType<AdMangerInGame>().ShowAd();
        Debug.Log($"Game occlusion at 2: {FindObjectOfType<AmplifyOcclusionEffect>().enabled}");
        FindObjectOfType<Test>().StartScene();
        Until("StartScene", 18);
    }
}
