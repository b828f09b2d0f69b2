/*
 * Shows a lighting mode's button in its locked or owned state: the cost label and buy button
 * appear when the mode is not owned, and the play button appears when it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightingModeButton : MonoBehaviour {

    [SerializeField]
    GameObject bg;

    [SerializeField]
    GameObject costLabel;

    [SerializeField]
    GameObject buttonBuy;

    [SerializeField]
    GameObject buttonPlay;

    public void reset(bool purchased, int cost) {

        // Each reference is checked for null so a button without some of these objects still
        // works; the cost text is written even when the label is hidden.
        if (costLabel != null) {
            costLabel.SetActive(!purchased);
            costLabel.GetComponentInChildren<Text>().text = cost.ToString();
        }
        if (buttonBuy != null) {
            buttonBuy.SetActive(!purchased);
        }
        if (buttonPlay != null) {
            buttonPlay.SetActive(purchased);
        }
    }

}
