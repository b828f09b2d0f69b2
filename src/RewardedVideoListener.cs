/*
 * Grants coins when the rewarded video attached in registerOnAdInstance pays out. OnAdRewarded is
 * the only SDK event it subscribes to.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class RewardedVideoListener {


    RewardBasedVideoAd adInstance;

    public RewardedVideoListener() {

    }


    public void registerOnAdInstance(RewardBasedVideoAd adInstance) {
        this.adInstance = adInstance;
        // The handler stays subscribed until stopListening removes it.
        adInstance.OnAdRewarded += onAdRewarded;
    }


    public void onAdLoaded() {

    }
	
	public void onAdFailedToLoad() {
	}

    public void onAdOpening() {


    }

    public void onAdStarted() {

    }

    public void onAdRewarded(object obj, Reward args) {
        //give a reward
        Global.incrementCoins(Constants.REWARD_COINS);
        // Saves at once so the 50 coins survive even if the app closes before the next save.
        FileOps.saveStats();
    }

    public void onAdClosed() {
      
    }

    public void onAdLeavingApplication() {

    }

    public void stopListening() {
        // Nothing to remove if registerOnAdInstance was never called.
        if (adInstance != null) {
            adInstance.OnAdRewarded -= onAdRewarded;
        }
    }

}
