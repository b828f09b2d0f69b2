/*
 * Shakes the main camera around where it would otherwise be. setShake starts a shake of up to the
 * given size that dies away within a second of real time.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static CameraShake instance;

    private float shake;
    private float decay;
    private Vector3 offset;

    void Awake()
    {
        instance = this;
    }

    public void setShake(float shake)
    {
        this.shake = shake;
        decay = shake;
    }

    void Update()
    {
        // Last frame's offset is taken back first, so the followers see where the camera would be.
        transform.position -= offset;
        offset = Vector3.zero;
    }

    void LateUpdate()
    {
        if ( shake <= 0 ) return;

        offset = new Vector3(Random.Range(-shake, shake), Random.Range(-shake, shake), 0);
        transform.position += offset;
        shake = Mathf.Max(shake - decay * Time.unscaledDeltaTime, 0);
    }
}
