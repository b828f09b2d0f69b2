/*
 * Makes the attached Light cycle its colour back and forth between two fixed colours.
 */
using UnityEngine;

public class MainLight : MonoBehaviour {

    Light light;

    float value;

    float rate = 0.2f;

    Color32 color1;
    Color32 color2;
    // Use this for initialization
    void Awake () {
       light = GetComponent<Light>();
    }

    void Start() {
        color1 = new Color32(0, 32, 124, 255);
        color2 = new Color32(0, 194, 212, 255);
    }

    void FixedUpdate() {
        // The rate of 0.2 per second means a full sweep in one direction takes about five seconds;
        // the sign flips at each end.
        value = value + rate * Time.deltaTime;
        if (rate > 0 && value >= 1)
            rate = -Mathf.Abs(rate);
        else if (rate < 0 && value <= 0)
            rate = Mathf.Abs(rate);

        // Color32.Lerp clamps its factor, so a small overshoot past 0 or 1 still gives an end
        // colour.
        light.color = Color32.Lerp(color1, color2, value);
    }
}
