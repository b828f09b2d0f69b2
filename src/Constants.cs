/*
 * Compile-time tuning values shared by the game scripts. They cover the speed range behind the
 * score multiplier, health and fuel caps, the game-state and side codes copied by Global,
 * placement offsets for spawned buildings and allowed positions, ad unit identifiers and the coins
 * a rewarded video grants.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	public const float SPEED_LOW = 35f;
	/// <summary>
	/// Together with SPEED_LOW this gives the 35-unit range that ScoreManager divides by when it
	/// scales the score multiplier.
	/// </summary>
	public const float SPEED_HIGH = 70f;
	public const float SPEED_ACCELERATION = 0.2f;
	public const float SPEED_FACTOR_SCORE = 0.001f; //pertentage per unit of speed, both low and high
	public const float SPEED_FACTOR_MAX = 1f;		//how much should a factors maximum effect be
	public const float SPEED_RETARDATION = 0.8f;			//deceleration

	public const float VEHICLES_FORWARD_SPEED = 5f;

	public const float HEALTH_SIDE_COLLISION = 1080f;

	public const byte LIGHTING_DAY = 0;
	public const byte LIGHTING_MORNING = 1;
	public const byte LIGHTING_NIGHT = 2;

	public const float MAX_HEALTH = 100;
	public const float MAX_FUEL = 100;

	public const float FUEL_PER_SPEED = 0.04f;

	/// <summary>
	/// Values stored in Global.gamestate; health, fuel and score changes act only while it equals
	/// STATE_RUNNING.
	/// </summary>
	public const byte STATE_PAUSED = 0;
	public const byte STATE_RUNNING = 1;
	public const byte STATE_GAMEOVER = 2;

	public const int SIDE_LEFT = -1;
	public const int SIDE_RIGHT = 1;
	public const int SIDE_BOTH = 0;

	/// <summary>
	/// ScoreManager awards one score step for each half second of running time.
	/// </summary>
	public const float SECONDS_PER_SCORE = 0.5f;

	public const float MIN_STRAFE_DISTANCE = 50;
	public const float MAX_STRAFE_SPEED = 12;
	public const float BUILDING_OFFSET = 12.5f;

	public const float ALLOWED_X_MIN = -6.05f;
	public const float ALLOWED_X_MAX =	6.05f;

	public const string adsAppId = "YOUR_ADMOB_APP_ID";
	public const string adsInterstitialId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public const string adsBannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
	public const string adsRewardedId = 	"YOUR_ADMOB_REWARDED_UNIT_ID";


	/// <summary>
	/// Added to the coin totals by RewardedVideoListener each time a rewarded video pays out.
	/// </summary>
	public const int REWARD_COINS = 50;

}
