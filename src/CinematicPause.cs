/*
 * Slow motion: setStats slows time to slowSpeed, holds it for slowDuration seconds of real time,
 * brings it back to normal over recoverInSeconds, then removes itself.
 */
using UnityEngine;

public class CinematicPause : MonoBehaviour
{
    private float slowSpeed;
    private float slowDuration;
    private float recoverInSeconds;
    private float timer;

    public void setStats(float slowSpeed, float slowDuration, float recoverInSeconds)
    {
        this.slowSpeed = slowSpeed;
        this.slowDuration = slowDuration;
        this.recoverInSeconds = recoverInSeconds;
        timer = 0;
        Time.timeScale = slowSpeed;
    }

    void Update()
    {
        timer += Time.unscaledDeltaTime;
        if ( timer < slowDuration ) return;

        float recovered = (timer - slowDuration) / recoverInSeconds;
        Time.timeScale = Mathf.Lerp(slowSpeed, 1, recovered);
        if ( recovered >= 1 )
        {
            Time.timeScale = 1;
            Destroy(this);
        }
    }
}
