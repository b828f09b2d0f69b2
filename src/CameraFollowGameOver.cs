/*
 * Takes over from CameraFollow at game over: eases the camera after the player, so the stopped or
 * crashed car stays in view.
 */
using UnityEngine;

public class CameraFollowGameOver : MonoBehaviour
{
    private Vector3 offset;
    private float smoothness = 2f;

    // Taken when it is added, before a crash's shake moves the camera.
    void Awake()
    {
        offset = transform.position - Global.player.transform.position;
    }

    void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, Global.player.transform.position + offset, smoothness * Time.deltaTime);
    }
}
