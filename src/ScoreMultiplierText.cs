/*
 * Shows the current score multiplier as a sprite and plays a short grow effect whenever it
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreMultiplierText : MonoBehaviour
{
    public Sprite[] sprites;
    public Image image;
    private int index;
    private float scale;

    void Awake()
    {
        if ( image == null )
        {
            image = GetComponent<Image>();
        }

        image.sprite = sprites[0];
    }

    /// <summary>
    /// Repeated, negative or out-of-range indices are ignored. Index 0 starts selected, so
    /// setMultiplier(0) does nothing at first.
    /// </summary>
    public void setMultiplier(int index)
    {
        if ( this.index == index ) return;
        if ( index < 0 ) return; // DONT ALLOW NEGATIVE INDICES
        if ( index >= sprites.Length ) return;

        scale = 0.4f;
        this.index = index;
        image.sprite = sprites[index];
    }

    void FixedUpdate()
    {
        if ( scale != 1 )
        {
            // Each step closes 20% of the gap: 0.4, 0.52, 0.616, 0.693, then a snap to 1 after
            // about a dozen steps. Because scale starts at 0, the image also grows in on spawn.
            scale = Mathf.Lerp(scale, 1, 0.2f);

            // scale isn't precise, clamp at end of lerp
            if ( Mathf.Abs(scale) > 0.95f ) scale = 1;
            image.transform.localScale = new Vector3(scale, scale, scale);
        }
    }
}
