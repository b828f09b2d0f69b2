/*
 * Drives its object forward along the road at the traffic speed.
 */
using UnityEngine;

public class ForwardSpeed : MonoBehaviour
{
    void FixedUpdate()
    {
        transform.position += Vector3.forward * Constants.VEHICLES_FORWARD_SPEED * Time.deltaTime;
    }
}
