/*
 * Shows a banner ad at the top of the screen through the Google Mobile Ads SDK. Start initializes
 * the SDK and requests the banner. The banner is hidden and destroyed when hilangkaniklan is
 * called or when the ad is opened.
 */
using System;
using UnityEngine;

using GoogleMobileAds.Api;

public class untukiklan : MonoBehaviour {

    private BannerView bannerView;

	// Use this for initialization
	void Start () {

		string appId = "YOUR_ADMOB_APP_ID";

        // Initialize the GoogleMobileAds SDK.
        MobileAds.Initialize(appId);

		Debug.Log("AD");
		
		RequestBanner();
	}

	private void RequestBanner()
	{
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        // Opening the ad runs HandleOnAdOpened, which removes the banner.
        bannerView.OnAdOpening += HandleOnAdOpened;
        bannerView.LoadAd(request);
	}

    /// <summary>
    /// Called by tombolmenuscript just before a game scene starts loading.
    /// </summary>
    public void hilangkaniklan()
    {
        bannerView.Hide();
        bannerView.Destroy();
        Debug.Log("hilang");
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        bannerView.Hide();
        bannerView.Destroy();
    }
}
