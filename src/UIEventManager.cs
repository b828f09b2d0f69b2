/*
 * Shows the highscore, low-fuel and low-health popups when EventStation raises the matching
 * events.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEventManager : MonoBehaviour
{
    [ SerializeField ]
    private GameObject highscorePopup;
    [ SerializeField ]
    private GameObject lowFuelPopup;
    [ SerializeField ]
    private GameObject lowHealthPopup;

    void OnEnable()
    {
        EventStation.eveReachedHighscore += onHighscore;
        EventStation.eveFuelLow += onFuelLow;
        EventStation.eveHealthLow += onHealthLow;
    }
    /// <summary>
    /// Unsubscribing here stops the static events from calling into this manager after it is
    /// disabled or the scene changes.
    /// </summary>
    void OnDisable()
    {
        EventStation.eveReachedHighscore -= onHighscore;
        EventStation.eveFuelLow -= onFuelLow;
        EventStation.eveHealthLow -= onHealthLow;
    }

    private void onHighscore() 
    {
        // Activating a popup that is already active does not call its OnEnable again, so it is not
        // restarted.
        highscorePopup.SetActive(true);
    }

    private void onFuelLow()
    {
        lowFuelPopup.SetActive(true);
    }

    private void onHealthLow()
    {
        lowHealthPopup.SetActive(true);
    }
}
