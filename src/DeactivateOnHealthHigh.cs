/*
 * Low-health warning: every 0.3 seconds it hides itself once health reaches 35 or the game leaves
 * the playing state.
 */
using UnityEngine;

public class DeactivateOnHealthHigh : MonoBehaviour
{
    void Start ()
    {
        InvokeRepeating("checkHealth", 0.3f, 0.3f);
    }

    private void checkHealth()
    {
        if ( Global.health >= 35 )
        {
            gameObject.SetActive(false);
        }

        if (Global.gamestate != Global.IS_PLAYING)
        {
            gameObject.SetActive(false);
        }
    }
}
