/*
 * Shows a random tip and replaces it every seven seconds of real time, so tips keep changing while
 * the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsDisplay : MonoBehaviour
{
    public Text text;

    [ SerializeField ]
    private string[] tips;

    public int index;
    private float timer;

    void Awake()
    {
        text = GetComponentInChildren<Text>();
        displayRandomTip();
    }

    void Update()
    {
        timer += Time.unscaledDeltaTime;
        if ( timer >= 7.0f )
        {
            displayRandomTip();
            timer = 0;
        }
    }

    private void displayRandomTip()
    {
        chooseRandomIndex();
        updateTip();
    }
    private void chooseRandomIndex()
    {
        // Redraws up to ten times to avoid repeating the current tip; with a single tip it gives
        // up and shows that tip again.
        int next = 0, counter = 0;

        do
        {
            counter ++;
            // The upper bound is exclusive, so results run from 0 to tips.Length - 1.
            next = Random.Range(0, tips.Length);

        } while ( next == index && counter < 10 );

        index = next;
    }
    private void repeatIndex()
    {
        if ( index >= tips.Length ) index = 0;
        else
        if ( index < 0 ) index = tips.Length - 1;
    }
    private void updateTip()
    {
        repeatIndex();
        text.text = tips[index];
    }
}
