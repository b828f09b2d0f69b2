/*
 * Persists player progress between sessions through PlayerPrefs, copying Global's static fields to
 * and from named integer keys.
 */
using UnityEngine;

public class FileOps : MonoBehaviour{

	public static void saveStats() {
		PlayerPrefs.SetInt("selectedVehicle", Global.selectedVehicle);
		PlayerPrefs.SetInt("vehiclePurchaseStatus", Global.vehiclePurchaseStatus);
		PlayerPrefs.SetInt("lightingPurchaseStatus", Global.lightingPurchaseStatus);
		PlayerPrefs.SetInt("highscore", Global.highscore);
		// The "coins" key holds the lifetime total, not the per-run coin count.
		PlayerPrefs.SetInt("coins", Global.totalCoins);
	}

	public static void loadStats() {
		Global.selectedVehicle = PlayerPrefs.GetInt("selectedVehicle", 0);
		// A default of 1 sets bit 0, so the first vehicle and the first lighting mode count as
		// owned on a fresh install.
		Global.vehiclePurchaseStatus = PlayerPrefs.GetInt("vehiclePurchaseStatus", 1);
		Global.lightingPurchaseStatus = PlayerPrefs.GetInt("lightingPurchaseStatus", 1);
		Global.highscore = PlayerPrefs.GetInt("highscore", 0);
		Global.totalCoins = PlayerPrefs.GetInt("coins", 0);

	}

}
