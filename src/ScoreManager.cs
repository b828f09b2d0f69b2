/*
 * Runs the in-game score HUD. Each physics step it refreshes the fuel and damage meters. While the
 * run is going it adds time toward the next score step, recomputes the speed-based multiplier and
 * updates the coin display when the run's coin count rises.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	public float scoreAccumulator;
	public float scoreMultiplier;

	private float maxSpeedVariation;	//low speed - high speed

	private float fuelRemaining;

	public Text scoreText;
	public Text coinsText;
	public StatsMeter fuelMeter;
	public StatsMeter damageMeter;

	public UIBlink coinBlinker;

	public ScoreMultiplierText scoreMultiplierText;

	public int oldCoins;

	// Use this for initialization
	void Start () {
		maxSpeedVariation = Constants.SPEED_HIGH - Constants.SPEED_LOW;
		fuelRemaining = 1;
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// Called before the state check so the meters still show the final values after game over.
		updateFuel();

		//count scores only when game is running
		if(Global.gamestate != Constants.STATE_RUNNING) {
			return;
		}

		scoreAccumulator += Time.deltaTime;

		updateScoreMultiplier();

		// At most one step per physics tick; the remainder carries over because incrementScore
		// subtracts 0.5 rather than zeroing the accumulator.
		if(scoreAccumulator >= Constants.SECONDS_PER_SCORE) {
			incrementScore();
		}

		if(Global.coins > oldCoins) {
			updateCoins();
		}

	}

	private void incrementScore() {
		Global.incrementScore((int) scoreMultiplier);
		scoreAccumulator -= Constants.SECONDS_PER_SCORE;
		updateUI();
	}

	private void updateScoreMultiplier () {
		// Maps speed 35 to 70 onto multipliers 1 to 5: at 35 the result is 1, at 52.5 it is 1 +
		// (int)2 = 3, at 70 it is 5; speeds below 35 stay at 1.
		scoreMultiplier = Mathf.Max( 1 + (int)((4f) * (Control.speed - Constants.SPEED_LOW) / (maxSpeedVariation)), 1);
	}

	private void updateFuel () {
		fuelRemaining =  Global.fuel / Constants.MAX_FUEL;
		fuelMeter.setValue(fuelRemaining);
		damageMeter.setValue(Global.health / Constants.MAX_HEALTH);
	}

	private void updateUI() {

		scoreText.text = Global.score.ToString();
		// The label shows the extra multiplier, so the base value of 1 displays as 0.
		scoreMultiplierText.setMultiplier( (int) (scoreMultiplier-1));
	}

	private void updateCoins() {
		coinsText.text = Global.coins.ToString();
		coinBlinker.blink();
		// Stored so the blink runs only once per increase, not on every tick.
		oldCoins = Global.coins;
	}
}
