/*
 * Fills the game-over panel from Global each time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameOver : MonoBehaviour
{
    [ SerializeField ]
    private Text scoreText;
    [ SerializeField ]
    private Text highscoreText;
    [ SerializeField ]
    private Text coinsText;
    [ SerializeField ]
    private Text goReason;
    [ SerializeField ]
    private GameObject imageHighscore;

    void OnEnable()
    {
        if ( scoreText != null ) scoreText.text = "Score: " + Global.score;
        if ( highscoreText != null )highscoreText.text = "Highscore: " + Global.highscore;
        if ( coinsText != null ) coinsText.text = "Total Coins: " + Global.totalCoins;
        // Fuel is checked first, so a run that ends with both at zero reads OUT OF FUEL. If
        // neither is empty, the reason is blank.
        goReason.text = (Global.fuel <= 0) ? "OUT OF FUEL" : ((Global.health <= 0) ? "DESTROYED" : string.Empty);
        // The badge shows only when a highscore was reached and the game is over, so it stays
        // hidden in any other state.
        imageHighscore.SetActive(Global.highscoreAchieved && Global.gamestate == Global.IS_GAMEOVER);
    }

    void OnDisable()
    {
    }
}
