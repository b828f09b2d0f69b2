/*
 * Drives the main menu. It loads a rewarded video and polls its readiness to dim or light the
 * button, and it routes the play, exit and video buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
    public Image rewardedVideoButton;
    // Use this for initialization
    void Start () {

        // First check after 0.3 seconds, then every 2 seconds, so the button dims to 30 percent
        // alpha while no video is ready.
        InvokeRepeating("updateRewardedVideoImage", 0.3f, 2f);
        Ads.instance.loadRewardedVideo();
        // Restores normal time in case the previous scene left time scaled or paused.
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	public void play() {
		SceneTransition.instance.gotoPurchase();
	}

	public void exit() {
		Application.Quit();
	}

    public void showRewardedVideo() {
        Ads.instance.showRewardedVideoAd();
    }

    void updateRewardedVideoImage() {
        if (Ads.instance.rewardedVideoInstance.IsLoaded()) {
            rewardedVideoButton.color = new Color(1, 1, 1, 1);
        } else {
            rewardedVideoButton.color = new Color(1, 1, 1, 0.3f);
        }
    }
}
