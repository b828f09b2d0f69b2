/*
 * Cycles an Image through its sprites on a repeating timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateSimple : MonoBehaviour
{
    public Sprite[] sprites;
    public float delay;
    public int imageIndex;
    public Image image;

	void Awake ()
    {
        // A zero or negative delay falls back to 0.2 seconds.
        if ( delay <= 0 ) delay = 0.2f;

        InvokeRepeating("animate", delay, delay);

        if ( image == null )
        {
            image = GetComponent<Image>();
        }
    }

	private void animate()
    {
        // The index advances before the sprite is shown, so with three sprites the order is 1, 2,
        // 0, 1.
        imageIndex ++;
        if ( imageIndex >= sprites.Length ) imageIndex = 0;

        image.sprite = sprites[imageIndex];
    }
}
