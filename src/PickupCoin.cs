/*
 * Holds the coin value that a pickup adds, which Vehicle reads on contact, and spins the coin 60
 * degrees per second about its up axis.
 */
using UnityEngine;

public class PickupCoin : MonoBehaviour
{
    public int value = 1;
    private float rotateSpeed = 60;
    public PickupCoin()
    {

    }
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
    }
}
