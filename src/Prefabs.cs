/*
 * Exposes the crash fire and smoke prefabs through a static instance set in Awake.
 */
using UnityEngine;

public class Prefabs : MonoBehaviour
{
    public static Prefabs instance;
    public GameObject crashFire, crashSmoke;
    public Prefabs()
    {

    }
    private void Awake() {
        instance = this;
    }


}
