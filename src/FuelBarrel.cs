/*
 * Holds the fuel that a pickup grants, which Vehicle reads on contact, and spins the barrel about
 * its forward axis at 60 degrees per second.
 */
using UnityEngine;

public class FuelBarrel : MonoBehaviour
{
    private float rotateSpeed = 60;
    public float fuel = 10; 
    public FuelBarrel()
    {

    }
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        transform.Rotate(Vector3.forward * rotateSpeed * Time.deltaTime);
    }
}
