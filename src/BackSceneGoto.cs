/*
 * Loads the scene named by targetScene when Escape is pressed, unless the static locked flag,
 * shared by every instance, is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackSceneGoto : MonoBehaviour
{
    public string targetScene;
    public static bool locked;

    void Start()
    {
        locked = false;
    }
    void Update()
    {
        if (locked)
            return;
        if (Input.GetKeyDown(KeyCode.Escape))
        {            
            SceneManager.LoadScene(targetScene);            
        }
    }
}
