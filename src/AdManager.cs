using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    private GoogleMobileAds.Api.InterstitialAd interstitial;
    private GoogleMobileAds.Api.BannerView bannerView;
    private GoogleMobileAds.Api.RewardBasedVideoAd rewardBasedVideo;
    public GameObject menumanager;
    public int unityads;
    public int EUCheckerAds;
    public int EmptyIn;
    public void Start()
    {
        Reklamka();
        rewardBasedVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
    }
    void OnDestroy()
    {
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
    }
    public void CheckAdInt()
    {
        EUCheckerAds = PlayerPrefs.GetInt("EUCheckerAds");
        if (PlayerPrefs.GetInt("Delete_Ads") == 0)
        {
            RequestInterstitial();
        }
    }
    void Update()
    {
        name = menumanager.GetComponent<RGSK.MenuManager>().menuVehicles[menumanager.GetComponent<RGSK.MenuManager>().vehicleIndex].name;

    }
    public void Reklamka()
    {
        EUCheckerAds = PlayerPrefs.GetInt("EUCheckerAds");
        if (PlayerPrefs.GetInt("Delete_Ads") == 0)
        {
            RequestInterstitial();
        }
        RequestRewardBasedVideo();
    }
    public void RequestInterstitial()
    {
#if UNITY_ANDROID
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
#elif UNITY_IPHONE
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
#else
        string adUnitId = "unexpected_platform";
#endif

        interstitial?.Destroy();
        interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
        if (EUCheckerAds == 1)
        {
            GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().AddExtra("npa", "1").Build();
            interstitial.LoadAd(request);
        }
        else
        {

            GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
    }
    public void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        rewardBasedVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;

        GoogleMobileAds.Api.AdRequest request = EUCheckerAds == 1 ? new GoogleMobileAds.Api.AdRequest.Builder().AddExtra("npa", "1").Build() : new GoogleMobileAds.Api.AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void RewardVideoCar()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }
    public void ShowAd()
    {
        if (PlayerPrefs.GetInt("Delete_Ads") == 0 )
        {
            ShowAdv();
        }
        else
        {
            EmptyIn = 1;
        }
    }
    public void ShowAdv()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void DeleteAd()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }
    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        menumanager.GetComponent<RGSK.MenuManager>().menuVehicles[menumanager.GetComponent<RGSK.MenuManager>().vehicleIndex].unlocked = true;

        PlayerPrefs.SetInt(name, 1);
        UpdtUI();
        RequestRewardBasedVideo();
    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();
    }
    public void UpdtUI()
    {
        menumanager.GetComponent<RGSK.MenuManager>().UpdateUI();
    }


    public void Arrow()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            Debug.Log("OK");
        }
        else
        {
            RequestRewardBasedVideo();
        }
    }
}
