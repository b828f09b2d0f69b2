/*
 * Spawns the player prefab chosen by Global.playerPrefabId at the origin, turned 180 degrees about
 * the vertical axis.
 */
using UnityEngine;

public class InitPlayerPlacement : MonoBehaviour
{    
    public GameObject[] playerPrefabs;
    void Awake()
    {
        Instantiate(playerPrefabs[Global.playerPrefabId], Vector3.zero, Quaternion.AngleAxis(180, Vector3.up));
    }    
}
