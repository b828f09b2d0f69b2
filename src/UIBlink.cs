/*
 * On each blink, swaps an Image to its second sprite for 0.2 seconds, then back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This attribute lets the inspector fill the private sprites array.
/// </summary>
[ SerializePrivateVariables ]
public class UIBlink : MonoBehaviour
{
    private Sprite[] sprites;

    private Image image;

    void Awake()
    {
        if ( image == null )
        {
            image = GetComponent<Image>();
        }
    }

    public void blink()
    {
        image.sprite = sprites[1];
        Invoke("returnImage", 0.2f);
    }

	private void returnImage()
    {
        image.sprite = sprites[0];
    }
}
