/*
 * Scene singleton offering static helpers for slow motion and percentage-based coin bonuses.
 */
using UnityEngine;

public class Functions : MonoBehaviour{

	public static Functions instance;

	void Awake() {
		instance = this;
	}

	public static void setSlowMotion(float slowSpeed, float slowDuration, float recoverInSeconds) {
		// Adds a new CinematicPause component to the singleton's GameObject on each call and
		// passes it the speed, duration and recovery time.
		CinematicPause pause = instance.gameObject.AddComponent<CinematicPause>();
		pause.setStats(slowSpeed, slowDuration, recoverInSeconds);
	}

	public static int getBonusCoins(int coins, int bonusPercent) {
		// Truncates toward zero: 25 coins at 10 percent gives 2.5, returned as 2.
		return (int) (coins * bonusPercent * 0.01f);
	}

}
