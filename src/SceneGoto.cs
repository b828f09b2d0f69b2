/*
 * Counts delay down each frame and loads targetScene once it reaches zero; Start raises any delay
 * under 0.05 seconds to 0.05.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneGoto : MonoBehaviour
{
    public string targetScene;
    public float delay = 0.05f;
    void Start()
    {
        if (delay < 0.05f)
            delay = 0.05f;
    }

    // Update is called once per frame
    void Update()
    {
        delay -= Time.deltaTime;
        if (delay <= 0)
        {            
            SceneManager.LoadScene(targetScene);            
        }
    }
}
