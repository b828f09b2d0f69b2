/*
 * Scene singleton that switches between the menu, purchase, lighting and game scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour {

	public static SceneTransition instance;

	void Awake() {
		instance = this;
        // Requires SoundManager.instance to be set before this Awake runs, so sound from the
        // previous scene stops on each scene load.
        SoundManager.instance.stopAllSounds();
	}

	public void gotoMenu() {
		SceneManager.LoadScene("MenuScene");
	}

	public void gotoPurchase() {
		SceneManager.LoadScene("PurchaseScene");
	}

	public void gotoLighting() {
		SceneManager.LoadScene("LightingScene");
	}

	public void gotoGame() {
		SceneManager.LoadScene("GameScene");
	}

}
