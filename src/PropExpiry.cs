/*
 * Destroys its object once it has fallen far enough behind the player to be out of view.
 */
using UnityEngine;

public class PropExpiry : MonoBehaviour
{
    private float distanceBehindPlayer = 30;

    void FixedUpdate()
    {
        if ( transform.position.z < Global.player.transform.position.z - distanceBehindPlayer )
        {
            Destroy(gameObject);
        }
    }
}
