/*
 * Shows Global.totalCoins, moving the displayed number one unit per fixed update toward the real
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalCoinsLabel : MonoBehaviour
{
    public Text coinsText;
    private int totalCoins;

    void Awake()
    {
        if ( coinsText == null )
        {
            coinsText = GetComponentInChildren<Text>();
            if ( coinsText == null )
            {
                // Without a Text, the component removes itself.
                Destroy(this);
                return;
            }
        }

        totalCoins = Global.totalCoins;
        coinsText.text = totalCoins.ToString();
    }

    void Start()
    {

    }

    void FixedUpdate()
    {
        if ( Global.totalCoins != totalCoins )
        {
            // After 200 coins are spent, the label counts down over 200 fixed steps instead of
            // jumping.
            totalCoins = Mathf.Clamp(Global.totalCoins, totalCoins - 1, totalCoins + 1);
            coinsText.text = totalCoins.ToString();
        }
    }
}
