/*
 * Loads an interstitial ad when the component starts and shows it on request once it has loaded,
 * unless the stored Delete_Ads preference is nonzero, in which case EmptyIn is set to 1 instead.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdMangerInGame : MonoBehaviour
{
    public int EUCheckerAds;
    public int EmptyIn;
    private InterstitialAd interstitial;

    public void Start()
    {
        EUCheckerAds = PlayerPrefs.GetInt("EUCheckerAds");
        this.RequestInterstitial();
    }

    public void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        this.interstitial = new InterstitialAd(adUnitId);
        // A stored EUCheckerAds of 1 adds the npa extra set to 1; any other value, including 0 for
        // a missing key, builds a plain request.
        if (EUCheckerAds == 1)
        {
            AdRequest request = new AdRequest.Builder()
              .AddExtra("npa", "1")
              .Build();
            this.interstitial.LoadAd(request);
        }
        else
        {
            AdRequest request = new AdRequest.Builder().Build();
            this.interstitial.LoadAd(request);
        }
    }

    public void ShowAd()
    {
        if (PlayerPrefs.GetInt("Delete_Ads") == 0)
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
        // Does nothing if loading has not finished, and nothing here requests a new ad.
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
    }
}
