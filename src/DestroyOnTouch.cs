/*
 * Destroys its object once the primary button or touch has been held for secondsRequiredToDestroy
 * seconds in total.
 */
using UnityEngine;

public class DestroyOnTouch : MonoBehaviour
{
    private float touchDuration;

    public float secondsRequiredToDestroy = 2.0f;

    void FixedUpdate()
    {
        if ( Input.GetMouseButton(0) )
        {
            // The timer is never reset on release, so separate presses add up.
            touchDuration += Time.deltaTime;
            if ( touchDuration >= secondsRequiredToDestroy )
            {
                Destroy(gameObject);
            }
        }
    }
}
