/*
 * Spins its object about the vertical axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class PurVehicle : MonoBehaviour
{
    public int id;
    public float rotationSpeed = 30;

	void Start ()
    {
	}
	
	void FixedUpdate ()
    {
        transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
	}
}
