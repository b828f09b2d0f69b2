/*
 * Lighting-mode shop. Ownership is read from the bit flags in Global.lightingPurchaseStatus, bit i
 * marking mode i. A purchase spends coins, sets the bit and saves the profile. After each change
 * every mode button is refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurLighting : MonoBehaviour {

    public int[] modeCost;
    public bool[] purchased;
    public LightingModeButton[] modebuttons;

    public Text textTotalCoins;

    void Awake() {
        // modeCost must have at least as many entries as modebuttons, since reset indexes both by
        // the button index.
        purchased = new bool[modebuttons.Length];
        for(int i = 0; i < purchased.Length; i++) {
            // Example: the default status 1 marks only mode 0 as owned; a status of 3 marks modes
            // 0 and 1.
            purchased[i] = (Global.lightingPurchaseStatus & (1<<i)) > 0;
        }
        reset();
        updateTotalCoins();
    }

    void updateTotalCoins() {
        textTotalCoins.text = Global.totalCoins.ToString();
    }
	public void reset () {
        for(int i = 0; i < modebuttons.Length; i++) {
            modebuttons[i].reset(purchased[i], modeCost[i]);
        }
	}

    public void buyNightMode() {
        buyMode(1);
    }

    void buyMode(int modeIndex) {
        // A mode that is already owned, or one that costs more than the saved coin total, leaves
        // the state unchanged.
        if (purchased[modeIndex])
            return;

        if (modeCost[modeIndex] > Global.totalCoins)
            return;

        purchaseModeFinalize(modeIndex);
        reset();
    }

    void purchaseModeFinalize(int modeIndex) {
        Global.spendCoins(modeCost[modeIndex]);
        // Buying mode 1 from status 1 gives 1 | 2 = 3, which FileOps then saves.
        Global.lightingPurchaseStatus = Global.lightingPurchaseStatus | (1 << modeIndex);
        purchased[modeIndex] = true;
        updateTotalCoins();
        FileOps.saveStats();
    }
	
}
