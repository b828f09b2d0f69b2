/*
 * Once a second, shows the rate implied by the latest frame time next to the number of frames
 * counted in that second.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrameRate : MonoBehaviour
{
    private Text text;
    private int counter;

    void Awake()
    {
        text = GetComponent<Text>();
        text.text = "fps";
        InvokeRepeating("frameRateUpdate", 1, 1);
    }

    void Update()
    {
        counter ++;
    }

	private void frameRateUpdate()
    {
        // A frame time of 0.016 seconds shows as 62.
        text.text = (Mathf.Floor(1 / Time.deltaTime)).ToString() + " / " + counter;
        counter = 0;
	}
}
