/*
 * Shows the run's coins, moving the displayed number one step per fixed update toward
 * Global.coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsLabel : MonoBehaviour
{
    public Text coinsText;
    private int coins;

    void Awake()
    {
        if ( coinsText == null )
        {
            coinsText = GetComponentInChildren<Text>();
            if ( coinsText == null )
            {
                // Without a Text, the component removes itself, so FixedUpdate never runs.
                Destroy(this);
                return;
            }
        }

        coins = Global.coins;
        coinsText.text = coins.ToString();
    }

	void Start ()
    {
	}
	
	void FixedUpdate ()
    {
        if ( Global.coins != coins )
        {
            // The display moves at most one per step: shown 10 and actual 13 gives 11, 12, 13.
            coins = Mathf.Clamp(Global.coins, coins - 1, coins + 1);
            coinsText.text = coins.ToString() + " + " + Global.bonusCoins.ToString();
        }
    }
}
