/*
 * Low-fuel warning: every half second it hides itself once fuel reaches 20 or play stops, and
 * otherwise replays its sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeactivateOnFuelHigh : MonoBehaviour
{
    [ SerializeField ]
    private AudioSource audio;

    void Start ()
    {
        InvokeRepeating("checkFuel", 0.5f, 0.5f);
    }

    private void checkFuel()
    {
        if ( Global.fuel >= 20 )
        {
            gameObject.SetActive(false);
        }
        else
        if ( Global.gamestate != Global.IS_PLAYING )
        {
            gameObject.SetActive(false);
        }
        else
        {
            audio.Play();
        }
    }
}
