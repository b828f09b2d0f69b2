/*
 * Turns the object into a tumbling wreck. It zeroes velocity, hides trails, enables gravity and
 * frees vertical movement and X rotation, then applies a random upward and forward impulse and a
 * pitching torque, and damps velocity by 2% each physics step.
 */
using UnityEngine;

public class CrashedFront : MonoBehaviour
{
    private Rigidbody rb;
    void Awake()
    {
        rb = GetComponent<Rigidbody>();
        rb.velocity = Vector3.zero;
    }
    void Start()
    {
        TrailRenderer[] trails = GetComponentsInChildren<TrailRenderer>();
        foreach (var t in trails)
            t.enabled = false;
        rb.useGravity = true;
        rb.constraints = rb.constraints & ~RigidbodyConstraints.FreezePositionY & ~RigidbodyConstraints.FreezeRotationX;
        rb.AddForce(new Vector3(0, Random.Range(17f, 23f), Random.Range(27f, 33f) + Control.speed*0.2f), ForceMode.Impulse);
        rb.AddTorque(new Vector3(20, 0, 0), ForceMode.Impulse);
    }

    void FixedUpdate() {        
        rb.velocity *= 0.98f;
    }

    void OnCollisionEnter(Collision col) {        
        SoundManager.instance.playCarDash(0.1f);
    }
}
