/*
 * Keeps the camera at its starting offset from the player as the player moves.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private Vector3 offset;

    void Start()
    {
        offset = transform.position - Global.player.transform.position;
    }

    void LateUpdate()
    {
        transform.position = Global.player.transform.position + offset;
    }
}
