/*
 * Gauge bar: setValue sets a target between 0 and 1, the fill eases toward it, and the sprite
 * blinks at 0.3 or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsMeter : MonoBehaviour
{
    private float value;

    public Image fillImage;
    public Sprite[] alternateSprites;
    private int imageIndex;

    public void Awake()
    {
        InvokeRepeating("blinkIfLow", 0.2f, 0.2f);
    }

    public void setValue(float value)
    {
        this.value = Mathf.Clamp(value, 0, 1);
    }

    void FixedUpdate()
    {
        // Each fixed step closes 10% of the gap; from 0 toward 1 the fill goes 0.1, 0.19, 0.271.
        fillImage.fillAmount = Mathf.Lerp(fillImage.fillAmount, value, 0.1f);
    }

    private void blinkIfLow()
    {
        if ( value > 0.3f )
        {
            fillImage.sprite = alternateSprites[0];
        }
        else
        {
            imageIndex ++;
            // While the value is low, this alternates between alternateSprites 0 and 1 every 0.2
            // seconds.
            if ( imageIndex > 1 ) imageIndex = 0;

            fillImage.sprite = alternateSprites[imageIndex];
        }
    }
}
