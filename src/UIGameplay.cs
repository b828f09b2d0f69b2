/*
 * Controls the race's overlay panels and pause state. ButtonActions reaches it through the static
 * instance, and Escape toggles pause. The game-over and pause layouts are built by hiding every
 * element and then showing the set each layout needs. Pausing sets Time.timeScale to 0, which
 * stops scaled time and FixedUpdate-driven UI until resuming sets it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameplay : MonoBehaviour
{
    public static UIGameplay instance;

    [ SerializeField ]
    private GameObject bg;
    [ SerializeField ]
    private GameObject titleGameOver;
    [ SerializeField ]
    private GameObject titlePaused;
    [ SerializeField ]
    private GameObject butMenu;
    [ SerializeField ]
    private GameObject butRetry;
    [ SerializeField ]
    private GameObject butResume;
    [ SerializeField ]
    private GameObject textScore;
    [ SerializeField ]
    private GameObject textHighscore;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Every scene load, including a restart, begins in the playing state with time running and
        // all panels hidden.
        resumeGame();
    }

    public void activateGameOver()
    {
        // Elements of the other layout are hidden first, so Resume never shows on the game-over
        // screen.
        deactivateAll();
        setActiveObjects(bg, titleGameOver, butMenu, butRetry, textScore, textHighscore);
    }
    public void activatePause()
    {
        deactivateAll();
        setActiveObjects(bg, titlePaused, butMenu, butRetry, butResume);
    }
    public void deactivateAll()
    {
        setInactiveObjects(bg, titleGameOver, titlePaused, butMenu, butRetry, butResume, textScore, textHighscore);
    }
    public void setActiveObjects(params GameObject[] gos)
    {
        foreach ( GameObject go in gos ) go.SetActive(true);
    }
    public void setInactiveObjects(params GameObject[] gos)
    {
        foreach ( GameObject go in gos ) go.SetActive(false);
    }
    public void pauseGame()
    {
        Global.gamestate = Global.IS_PAUSED;
        Time.timeScale = 0;
        SoundManager.instance.stopAllSounds();
        activatePause();
    }
    public void resumeGame()
    {
        Global.gamestate = Global.IS_PLAYING;
        Time.timeScale = 1;
        deactivateAll();
    }
    public void togglePause()
    {
        // Pause is ignored after game over, and any state other than paused or playing is left
        // unchanged.
        if ( Global.gamestate == Global.IS_GAMEOVER ) return;

        if ( Global.gamestate == Global.IS_PAUSED )
        {
            resumeGame();
        }
        else
        if ( Global.gamestate == Global.IS_PLAYING )
        {
            pauseGame();
        }
    }

    void Update()
    {
        if ( Input.GetKeyDown(KeyCode.Escape) )
        {
            togglePause();
        }
    }
}
