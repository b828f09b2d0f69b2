/*
 * A static event hub that lets gameplay code announce low fuel, low health, game over and a new
 * highscore without holding references to its listeners.
 */
using UnityEngine;

public class EventStation : MonoBehaviour {

    public delegate void DelegateVoidVoid();
    public static event DelegateVoidVoid eveFuelLow;
    public static event DelegateVoidVoid eveHealthLow;
    public static event DelegateVoidVoid eveGameOver;
    public static event DelegateVoidVoid eveReachedHighscore;

    public static void callReachedHighscore() {
        // The null check skips the call when nothing has subscribed; the same guard appears in
        // each raise method below.
        if (eveReachedHighscore != null)
            eveReachedHighscore();
    }
    public static void callFuelLow() {
        if (eveFuelLow != null)
            eveFuelLow();
    }

    public static void callHealthLow() {
        if (eveHealthLow != null)
            eveHealthLow();
    }

    public static void callGameOver() {
        if (eveGameOver != null)
            eveGameOver();
    }

}
