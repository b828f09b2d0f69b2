/*
 * Exposes the scene's highscore popup through a static instance set in Awake.
 */
using UnityEngine;

public class SpecialObjects : MonoBehaviour
{
    public static SpecialObjects instance;

    public GameObject highscorePopup;

    void Awake()
    {
        instance = this;
    }
}
