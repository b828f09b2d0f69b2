/*
 * Button hooks that forward to the scene transition and to UIGameplay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonActions : MonoBehaviour
{
    public void gotoMenu()
    {
        SceneTransition.instance.gotoMenu();
    }
    public void restartGame()
    {
        // Reloading the scene does not reset Time.timeScale; UIGameplay.Start sets it back to 1 on
        // the new load.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void resumeGame()
    {
        UIGameplay.instance.resumeGame();
    }
    public void pauseGame()
    {
        UIGameplay.instance.pauseGame();
    }
}
