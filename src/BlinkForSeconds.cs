/*
 * Makes this object's Text or Image flash: setBlinking shows the object and starts a repeating
 * timer, and each tick toggles the alpha until the given number of seconds has passed, after which
 * the graphic is left transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlinkForSeconds : MonoBehaviour
{
    private float startTime, seconds;
    private Text text;
    private Image image;
    public BlinkForSeconds()
    {}

    public void setBlinking(float seconds = 2, float blinkLength = 0.15f) 
    { 
        startTime = Time.time;
        this.seconds = seconds;
        gameObject.SetActive(true);
        InvokeRepeating("blink", blinkLength, blinkLength);
        text = GetComponent<Text>();
        image = GetComponent<Image>();
    }

    void blink() {
        // Alpha at or above 0.95 goes to 0 and anything lower goes to 1; once time is up, alpha is
        // forced to 0 and the repeat is cancelled.
        bool timeIsUp = Time.time > startTime + seconds;
        if (text != null) {
            float alpha = text.color.a;
            text.color = new Color(text.color.r, text.color.g, text.color.b,
                (alpha >= 0.95f) ? 0 : (timeIsUp)?0:1);
        }
        else if (image != null) {
            float alpha = image.color.a;
            image.color = new Color(image.color.r, image.color.g, image.color.b,
            (alpha >= 0.95f) ? 0 : (timeIsUp)?0:1);
        }
        
        if (timeIsUp)
            CancelInvoke();
    }
}
