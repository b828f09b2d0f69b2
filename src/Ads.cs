/*
 * Wraps the Google Mobile Ads SDK in a scene singleton. Awake sets up the SDK, the interstitial,
 * the banner and the shared rewarded video instance, with a RewardedVideoListener attached to the
 * rewarded instance. Start requests the first interstitial. Other scripts call showAd for
 * rate-limited interstitials and loadRewardedVideo or showRewardedVideoAd for rewarded videos.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Ads : MonoBehaviour {

    public static Ads instance;
    public InterstitialAd interstitial;
    public BannerView banner;
    public RewardBasedVideoAd rewardedVideoInstance;
    RewardedVideoListener rvl;
    /// <summary>
    /// Starts far in the past so the first showAd passes the interval check: at Time.time 0, 0 -
    /// (-100) = 100 seconds, which is above the 45-second minimum.
    /// </summary>
    public float lastAdShown = -100;
    public float minimumAdInterval = 45;


    void Awake() {
        instance = this;
        MobileAds.Initialize(Constants.adsAppId);
        this.interstitial = new InterstitialAd(Constants.adsInterstitialId);
        this.banner = new BannerView(Constants.adsBannerId, AdSize.Banner, AdPosition.TopLeft);
        rewardedVideoInstance = RewardBasedVideoAd.Instance;
        lastAdShown = -100;
        rvl = new RewardedVideoListener();
        rvl.registerOnAdInstance(rewardedVideoInstance);
        
    }

    void Start() {

        loadAd();


    }

    public void loadAd() {
        if (interstitial == null)
            this.interstitial = new InterstitialAd(Constants.adsInterstitialId);
        if (interstitial.IsLoaded())
            return;
        // create an empty ad request
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request
        interstitial.LoadAd(request);
    }

    public void loadRewardedVideo() {
        if (rewardedVideoInstance.IsLoaded())
            return;
        AdRequest request = new AdRequest.Builder().Build();
        rewardedVideoInstance.LoadAd(request, Constants.adsRewardedId);
    }

    public void showRewardedVideoAd() {
        if (rewardedVideoInstance.IsLoaded())
            rewardedVideoInstance.Show();
        // Schedules the next video request one second later whether or not a video was shown;
        // loadRewardedVideo returns early while a video is still loaded.
        Invoke("loadRewardedVideo", 1);
    }

    public void showAd() {

        if (Time.time - lastAdShown < minimumAdInterval)
            return;
        if (interstitial == null)
            loadAd();
        if (interstitial.IsLoaded())
            interstitial.Show();
        // Set even when no interstitial was ready, so every call that passes the interval check
        // restarts the wait.
        lastAdShown = Time.time;
    }

    public void startBannerAds() {
    }
    public void OnDestroy() {
        interstitial.Destroy();
        banner.Destroy();
    }

}
