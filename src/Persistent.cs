/*
 * Keeps its GameObject alive across scene loads by marking it DontDestroyOnLoad in Awake.
 */
using UnityEngine;

public class Persistent : MonoBehaviour
{
    public Persistent()
    {

    }
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);        
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
