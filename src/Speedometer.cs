/*
 * Turns a needle to match Control.speed, easing it so the pin sweeps at most 0.8 degrees per fixed
 * step.
 */
using UnityEngine;

public class Speedometer : MonoBehaviour
{
    public RectTransform pin;
    public float value;
    public float targetValue;
    private const float minAngle = 80;
    private const float maxAngle = -80;

    private float rotationPerSpeed;

    void Awake()
    {
        // This is -160 / 70, about -2.29 degrees per unit of speed, so a speed of 35 turns the pin
        // from 80 to 0 degrees.
        rotationPerSpeed = (maxAngle - minAngle) / Constants.SPEED_HIGH; // speed min = 0, speed max = 70
        
        if ( pin == null )
        {
            pin = transform.Find("pin").GetComponent<RectTransform>();
        }
    }

	void Start ()
    {
        pin.rotation = Quaternion.AngleAxis(minAngle, Vector3.forward);
	}
	
	void FixedUpdate ()
    {
        updateValue();
	}

    private void updateValue()
    {
        targetValue = rotationPerSpeed * Control.speed;
        // value is an offset from minAngle, not an absolute angle.
        value = Mathf.Clamp(targetValue, value - 0.8f, value + 0.8f);
        pin.rotation = Quaternion.AngleAxis(minAngle + value, Vector3.forward);
    }
}
