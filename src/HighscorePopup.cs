/*
 * Grows from nothing over about a second each time it is enabled, then alternates two sprites,
 * hides itself after three seconds and stops its sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighscorePopup : MonoBehaviour
{
    [ SerializeField ]
    private Sprite[] sprites;

    private Image image;
    private float scale;
    private int imageIndex;

    [ SerializeField ]
    private AudioSource audio;

    void OnEnable()
    {
        // These resets run on every showing; SetActive(true) on a popup that is already active
        // does not run this again.
        scale = 0;
        image = GetComponent<Image>();
        transform.localScale = new Vector3(0,0,0);

        if ( audio == null )
        {
            audio = GetComponent<AudioSource>();
        }

        audio.Play();
    }
    void FixedUpdate()
    {
        // Once scale reaches 1 this block is skipped, so the timers below are scheduled only once
        // per showing.
        if ( scale < 1 )
        {
            scale += Time.deltaTime;
            if ( scale >= 1 )
            {
                scale = 1;
                Invoke("deactivate", 3.0f);
                InvokeRepeating("changeImage", 0.1f, 0.3f);
            }
            transform.localScale = new Vector3(scale, scale, scale);
        }
    }
    private void changeImage()
    {
        imageIndex ++;
        if ( imageIndex > 1 ) imageIndex = 0;

        image.sprite = sprites[imageIndex];
    }
    private void deactivate()
    {
        CancelInvoke();
        gameObject.SetActive(false);
    }
    void OnDisable()
    {
        audio.Stop();
    }
}
