/*
 * Holds the run and profile state as static fields, and applies every change to health, fuel,
 * score and coins. The static constructor runs on first access: it loads saved stats through
 * FileOps and then resets the run values. Health and fuel changes can end the run, which sets
 * gamestate to game over, adds StartGameOver to the player object and raises
 * EventStation.callGameOver. player must be assigned before anything can drain health or fuel to
 * zero.
 */
using UnityEngine;

public class Global : MonoBehaviour {
	public static GameObject player;
	public static float fuel;

	public static int score;
	public static int highscore;
	public static bool highscoreAchieved;

	public static float health;

	public static byte gamestate;

	public static int coins;
	public static int totalCoins;

	/// <summary>
	/// Session bonus, recomputed from coins and bonusCoinPercent whenever a coin is collected.
	/// </summary>
	public static int bonusCoins;
	public static int bonusCoinPercent;

	public static int playerPrefabId;
	public static int vehiclePurchaseStatus;
	public static int lightingPurchaseStatus;

	public static byte lightingMode;

	public static int selectedVehicle;

	public const byte IS_PAUSED = Constants.STATE_PAUSED;
	public const byte IS_PLAYING = Constants.STATE_RUNNING;
	public const byte IS_GAMEOVER = Constants.STATE_GAMEOVER;

	public const int TO_THE_LEFT = Constants.SIDE_LEFT;
	public const int TO_THE_RIGHT = Constants.SIDE_RIGHT;

	static Global() {
		lightingMode = Constants.LIGHTING_DAY;
		FileOps.loadStats();
		reset();
	}

	/// <summary>
	/// Resets only per-run values; highscore, totalCoins and the purchase flags persist.
	/// </summary>
	public static void reset() {
		score = 0;
		health = Constants.MAX_HEALTH;
		gamestate = Constants.STATE_RUNNING;
		fuel = Constants.MAX_FUEL;
		coins = 0;
		bonusCoins = 0;
		highscoreAchieved = false;

	}

	public static void reduceHealth(float amount) {
		float oldHealth = health;
		health -= amount;
		checkHealthStatus();

		//if health is low and the previous screen is above 30, call the event
		//else the sound would be played everytime hp drops below 30
		if(oldHealth >= Constants.MAX_HEALTH * 0.3f && health < Constants.MAX_HEALTH * 0.3f)
			EventStation.callHealthLow();
	}

	public static void checkHealthStatus() {
		// Once the game is over, further damage cannot trigger a second game-over sequence.
		if(gamestate != Constants.STATE_RUNNING) {
			return;
		}

		if(health <= 0) {
			health = 0;
			gamestate = Constants.STATE_GAMEOVER;
			player.AddComponent<StartGameOver>();
			EventStation.callGameOver();
		}
	}

	public static void cameraShake(float shake) {
		CameraShake.instance.setShake(shake);
	}

	public static void incrementScore(int amount) {
		score += amount;
		updateHighscore();
	}

	public static void consumeFuel(float amount) {
		// Fuel is frozen outside the running state, so no alert or second game over can follow.
		if(gamestate != Constants.STATE_RUNNING) {
			return;
		}

		float oldFuel = fuel;

		fuel -= amount;

		//if the fuel drops below 19, play low fuel alert, only once
		if(oldFuel >= 19 && fuel < 19)
			EventStation.callFuelLow();

		if(fuel <= 0) {
			fuel = 0;
			gamestate = Constants.STATE_GAMEOVER;
			player.AddComponent<StartGameOver>();
			EventStation.callGameOver();
		}
	}

	/// <summary>
	/// Clamps at the cap: 90 plus 20 gives 100.
	/// </summary>
	public static void incrementFuel(float amount) {
		fuel += amount;
		if(fuel >= Constants.MAX_FUEL) {
			fuel = Constants.MAX_FUEL;
		}
	}

	public static void incrementHealth(float amount) {
		health += amount;
		if(health >= Constants.MAX_HEALTH) {
			health = Constants.MAX_HEALTH;
		}
	}

	public static void incrementCoins(int amount=1) {
		coins += amount;
		// Example: 30 coins with a 10 percent bonus gives 3 bonus coins.
		bonusCoins = Functions.getBonusCoins(coins, bonusCoinPercent);
		// Unlike coins, the total is not reset between runs and is saved by FileOps.
		totalCoins += amount;
	}

	public static void updateHighscore () {
		if(score > highscore) {
			// The flag makes the event fire once per run; reset clears it for the next run.
			if(!highscoreAchieved) {
				EventStation.callReachedHighscore();
				eventHighscoreAchieved();
				highscoreAchieved = true;
			}
			highscore = score;
		}
	}

	public static void eventHighscoreAchieved() {
		
	}

	public static void spendCoins(int amt) {
		totalCoins -= amt;
	}


}
