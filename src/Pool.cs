/*
 * Declares a MonoBehaviour whose constructor, Start and Update do nothing.
 */
using UnityEngine;

public class Pool : MonoBehaviour
{
    public Pool()
    {}
    void Start()
    {}
    void Update()
    {
        
    }
}
