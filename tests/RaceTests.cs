/*
 * The race, GameScene as the example builds it: driving, traffic and pickups, collisions, score,
 * pause, game over and night.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test begins with Game.Race or Game.Load, which set the saved values the test asks for and
/// load the scene again, so every race starts from those values rather than from where the previous
/// test left off.
/// </summary>
public class RaceTests
{
    /// <summary>
    /// Engine and OneShot pick SoundManager's audio sources by their order among its children.
    /// Index 1 is the engine sound, whose clip the tests expect to switch between "engine" and
    /// "boost". Index 0 plays single effects such as the "carDash" crash. If that child order
    /// changes, these indexes must change with it.
    /// </summary>
    static AudioSource Engine => SoundManager.instance.GetComponentsInChildren<AudioSource>()[1];
    static AudioSource OneShot => SoundManager.instance.GetComponentsInChildren<AudioSource>()[0];

    [Fact]
    public void TiltAndArrowsSteerTheCarWithinTheRoad_AndTheCameraFollows()
    {
        GameObject car = Game.Race();
        // The offset is taken before any steering, so the last assert can check that the camera
        // kept the same distance along z while the car moved.
        Vector3 offset = Camera.main.transform.position - car.transform.position;
        // Tilt goes back to 0 after one second, so the arrow hold that follows steers on its own.
        Game.Run("tilt 0.4", "wait 1", "tilt 0");
        Assert.True(car.transform.position.x > 1);
        // Three seconds of LeftArrow carry the car from the right side to the left. The range -6.5
        // to -5.9 expects it to stop at the road's left bound instead of running on past it.
        Game.Run("hold LeftArrow 3");
        Assert.InRange(car.transform.position.x, -6.5f, -5.9f);
        // After about four seconds of driving, z above 100 shows that the car kept moving forward
        // while it steered.
        Assert.True(car.transform.position.z > 100);
        Assert.Equal(offset.z, (Camera.main.transform.position - car.transform.position).z, 1);
    }

    [Fact]
    public void TouchSpeedsUpTo70WithNitroAndBoost_BurningFuelFaster_AndLettingGoSlowsBackTo35()
    {
        GameObject car = Game.Race();
        ParticleSystem nitro = car.transform.Find("NitroParticles/Blue").GetComponent<ParticleSystem>();
        // One second at the base speed gives burnAt35, the reference that the faster burn is
        // compared with further down.
        float fuel = Global.fuel;
        Game.Run("wait 1");
        float burnAt35 = fuel - Global.fuel;
        string screen = Game.Run("hold touch 4");
        Assert.Equal(70, Control.speed);
        Assert.Contains("speed 70", screen);
        Assert.True(nitro.isPlaying);
        Assert.Equal("boost", Engine.clip.name);
        Assert.True(Object.FindObjectsOfType<Speedometer>()[0].value < -150);
        Game.Run("hold touch 3");
        // The meter's fill minus fuel/100 must lie between 0 and 0.01. For example, fuel 62 allows
        // a fill from 0.62 to 0.63, so the meter may trail a little above the falling fuel but
        // never below it.
        Assert.InRange(Object.FindObjectsOfType<ScoreManager>()[0].fuelMeter.fillImage.fillAmount - Global.fuel / 100, 0, 0.01f);

        // Input.touching is set directly instead of through "hold", so the whole measured second
        // runs at 70.
        Input.touching = true;
        fuel = Global.fuel;
        Game.Run("wait 1");
        Input.touching = false;
        // If 35 burns 1.0 in a second, 70 must burn more than 1.4.
        Assert.True(fuel - Global.fuel > burnAt35 * 1.4f);

        Game.Run("wait 2");
        Assert.Equal(35, Control.speed);
        Assert.False(nitro.isPlaying);
        Assert.Equal("engine", Engine.clip.name);
    }

    [Fact]
    public void RoadsAndBuildingsKeepComingAhead()
    {
        GameObject car = Game.Race();
        Game.Run("wait 20");
        float z = car.transform.position.z;
        // Twenty seconds past z 600 means an average above 30 units per second.
        Assert.True(z > 600);
        // Some road piece must already reach more than 150 units ahead, so road keeps being added
        // before the car nears its end.
        Assert.Contains(Object.FindObjectsOfType<MeshRenderer>(), r => r.name == "Road" && r.bounds.max.z > z + 150);
        Assert.Contains(Object.FindObjectsOfType<MeshRenderer>(), r => r.name == "Tower" || r.name == "House" || r.name == "Building" && r.bounds.min.z > z);
    }

    [Fact]
    public void TrafficSpawnsAheadInLanesAndDrivesOn_SomeChangesLanesAsTheScoreGrows_PickupsAppear_AndWhatIsLeftBehindGoes()
    {
        GameObject car = Game.Race(traffic: true);
        // With the player's collider off, passing traffic cannot end the run during the
        // twenty-second loop below.
        car.GetComponent<Collider>().enabled = false;
        Game.Run("wait 1.2");
        GameObject first = GameObject.FindGameObjectsWithTag("vehicle")[0];
        // The first vehicle is expected 140 to 150 units ahead, in one of the spawner's lane
        // positions.
        Assert.InRange(first.transform.position.z - car.transform.position.z, 140, 150);
        Assert.Contains(first.transform.position.x, SpawnerVehicles.spawnX);
        float z = first.transform.position.z;
        Game.Run("wait 1");
        // After one more second it should be Constants.VEHICLES_FORWARD_SPEED further on, so that
        // constant counts units per second.
        Assert.Equal(z + Constants.VEHICLES_FORWARD_SPEED, first.transform.position.z, 1);

        bool strafed = false, fuel = false, coin = false;
        // Lane-changing traffic is tied to the score, so the score is raised before the loop.
        Global.score = 2000;
        // Lane changes, fuel cans and coins each only need to be seen once in the twenty checks,
        // so the flags are OR-ed together.
        for (int i = 0; i < 20; i++)
        {
            Global.fuel = 5;
            Game.Run("wait 1");
            strafed |= Object.FindObjectsOfType<VehicleStrafe>().Length > 0;
            fuel |= GameObject.FindGameObjectsWithTag("fuel").Length > 0;
            coin |= GameObject.FindGameObjectsWithTag("coin").Length > 0;
        }
        Assert.True(strafed && fuel && coin);
        // By now the first vehicle has fallen behind and should have been destroyed. Every vehicle
        // still tagged must be less than 32 units behind the car.
        Assert.True(first == null);
        Assert.All(GameObject.FindGameObjectsWithTag("vehicle"), v => Assert.True(v.transform.position.z > car.transform.position.z - 32));
    }

    [Fact]
    public void DrivingThroughAFuelCanAddsFuel_AndThroughACoinAddsACoinWithTheCarsBonus()
    {
        // Car 4 is picked for its coin bonus, which the coin asserts below depend on.
        GameObject car = Game.Race(car: 4);
        Vector3 ahead = car.transform.position + new Vector3(0, 2, 10);
        GameObject can = Game.Spawn(s => s.fuelCanPrefab, ahead, Quaternion.AngleAxis(-89.7f, Vector3.right));
        // Fuel is set to 50 so that the can's fuel shows below the cap. The range 59 to 60 means
        // about 10 added, less what half a second burns.
        Global.fuel = 50;
        Game.Run("wait 0.5");
        Assert.True(can == null);
        Assert.InRange(Global.fuel, 59, 60);

        // Four coins make the pickup the run's fifth, the count at which the asserts expect this
        // car's bonus to yield one whole bonus coin.
        Global.coins = 4;
        int total = Global.totalCoins;
        GameObject coin = Game.Spawn(s => s.coinPrefab, car.transform.position + new Vector3(0, 1, 10), Quaternion.identity);
        Game.Run("wait 0.5");
        Assert.True(coin == null);
        Assert.Equal(5, Global.coins);
        Assert.Equal(1, Global.bonusCoins);
        // The total grows by one only. The bonus coin is banked when the run ends, as the
        // out-of-fuel test checks with total + 2.
        Assert.Equal(total + 1, Global.totalCoins);
    }

    [Fact]
    public void ScrapingACarFromTheSideCostsHealth_FlashesThatSide_AndPlaysTheCrashSound()
    {
        GameObject car = Game.Race();
        // A car is placed 2.05 units to the right and 3 ahead, facing back, so a short RightArrow
        // hold scrapes its side instead of hitting it head-on.
        Game.Spawn(s => s.vehicles[0], car.transform.position + new Vector3(2.05f, 0, 3), Quaternion.AngleAxis(180, Vector3.up));
        string screen = Game.Run("hold RightArrow 0.2");
        // Health between 70 and 90 means the scrape costs some health without ending the run.
        Assert.InRange(Global.health, 70, 90);
        Assert.Equal(Global.IS_PLAYING, Global.gamestate);
        Assert.Contains("flash right", screen);
        Assert.DoesNotContain("flash left", screen);
        Assert.True(OneShot.isPlaying);
        Assert.Equal("carDash", OneShot.clip.name);
    }

    [Fact]
    public void HittingACarHeadOnWrecksTheCar_ShakesTheCamera_SlowsTimeBriefly_AndEndsTheRunAsDestroyed()
    {
        GameObject car = Game.Race();
        Game.Spawn(s => s.vehicles[0], car.transform.position + new Vector3(0, 0, 8), Quaternion.AngleAxis(180, Vector3.up));
        // The loop waits in 0.02 steps, at most 60 of them (1.2 seconds), and stops as soon as the
        // game is over, so the slow-motion checks see the moment right after the crash.
        for (int i = 0; i < 60 && Global.gamestate == Global.IS_PLAYING; i++) Game.Run("wait 0.02");
        Assert.Equal(Global.IS_GAMEOVER, Global.gamestate);
        Assert.NotNull(car.GetComponent<CrashedFront>());
        Assert.Equal(0.2f, Time.timeScale, 3);
        // The shake shows as the camera's x moving away from 0, so the largest distance from 0
        // over ten short steps is kept.
        float shaken = 0;
        for (int i = 0; i < 10; i++)
        {
            Game.Run("wait 0.02");
            shaken = Math.Max(shaken, Math.Abs(Camera.main.transform.position.x));
        }
        Assert.True(shaken > 0.01f);
        Assert.True(car.GetComponent<Rigidbody>().velocity.y > 10);

        // Three seconds later the slow motion is over. Time is back at 1, the camera is still and
        // no longer follows, and it is expected to stay 5 to 30 units from the wreck.
        string screen = Game.Run("wait 3");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Object.FindObjectsOfType<CinematicPause>().FirstOrDefault());
        Assert.True(Math.Abs(Camera.main.transform.position.x) < 0.01f);
        Assert.Null(Camera.main.GetComponent<CameraFollow>());
        Vector3 gap = car.transform.position - Camera.main.transform.position;
        Assert.InRange(gap.magnitude, 5, 30);
        Assert.Contains("Reason: DESTROYED", screen);
    }

    [Fact]
    public void TheScoreRisesEveryHalfSecondByTheSpeedMultiplier_AndPassingTheHighscoreShowsItsPopup()
    {
        Game.Race();
        // At multiplier 1 the score gains 1 per half second. After 1.01 seconds it is 2, which
        // equals the highscore and does not pass it, so there is no popup yet. The next tick makes
        // 3, and the popup shows.
        Global.highscore = 2;
        string screen = Game.Run("wait 1.01");
        Assert.Equal(2, Global.score);
        Assert.Contains("x1", screen);
        Assert.DoesNotContain("HighscorePopup", screen);
        Assert.Contains("HighscorePopup", Game.Run("wait 0.5"));
        // After four seconds of touch the multiplier shows x5, so the single half-second tick that
        // follows adds 5.
        screen = Game.Run("hold touch 4");
        Assert.Contains("x5", screen);
        int score = Global.score;
        Input.touching = true;
        Game.Run("wait 0.5");
        Input.touching = false;
        Assert.Equal(score + 5, Global.score);
    }

    [Fact]
    public void LowFuelAndLowHealthShowTheirWarningsUntilTheyRise()
    {
        Game.Race();
        // 19.01 is just above the fuel warning mark, so the first burn in the 0.1-second wait
        // takes it under.
        Global.fuel = 19.01f;
        Global.reduceHealth(75);
        string screen = Game.Run("wait 0.1");
        Assert.Contains("LowFuel", screen);
        Assert.Contains("LowHealth", screen);
        // Raising both fuel and health must clear both warnings within a second.
        Global.incrementFuel(50);
        Global.incrementHealth(50);
        screen = Game.Run("wait 1");
        Assert.DoesNotContain("LowFuel", screen);
        Assert.DoesNotContain("LowHealth", screen);
    }

    [Fact]
    public void ScoreMilestonesPayCoinsFuelAndHealth()
    {
        Game.Race();
        Global.fuel = 50;
        Global.reduceHealth(50);
        // At 99, the next half-second tick reaches 100, a milestone. The expected rewards are 10
        // coins, fuel from 50 to about 70 less the burn, and health up to 70.
        Global.score = 99;
        string screen = Game.Run("wait 0.6");
        Assert.Equal(10, Global.coins);
        Assert.InRange(Global.fuel, 69, 70);
        Assert.Equal(70, Global.health);
        Assert.Contains("RewardScore: COMPLETE", screen);
    }

    [Fact]
    public void EscapeOrPausePausesWithTimeAndEngineStoppedWhileTipsChange_AndEscapeOrResumeGoesOn()
    {
        GameObject car = Game.Race();
        string screen = Game.Run("key Escape");
        Assert.Contains("Paused: PAUSED", screen);
        Assert.Contains("[Resume]", screen);
        // Both time and the engine sound stop while paused.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Engine.isPlaying);
        float z = car.transform.position.z;
        string tip = Object.FindObjectsOfType<TipsDisplay>()[0].text.text;
        // The car's z stays put over eight paused seconds, yet the tip text changes, so the tips
        // must advance on time that does not stop with the time scale.
        Game.Run("wait 8");
        Assert.Equal(z, car.transform.position.z);
        Assert.NotEqual(tip, Object.FindObjectsOfType<TipsDisplay>()[0].text.text);

        // Escape resumes. The Pause and Resume buttons do the same as the key.
        Assert.DoesNotContain("Paused", Game.Run("key Escape"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Engine.isPlaying);
        Assert.Contains("Paused: PAUSED", Game.Run("click Pause"));
        Assert.DoesNotContain("Paused", Game.Run("click Resume"));
        Assert.Equal(Global.IS_PLAYING, Global.gamestate);
    }

    [Fact]
    public void OutOfFuelEndsTheRun_TheBonusIsBankedAndSaved_OneAdShowsPer45Seconds_AndRetryOrMenuGoOn()
    {
        Game.Load("MenuScene");
        // Forty-six seconds in the menu take the run past the 45-second ad spacing, so the first
        // game over may show an ad.
        Game.Run("wait 46");
        Game.Race(car: 4);
        // A highscore of 0 makes this run set a new one, so the badge appears.
        Global.highscore = 0;
        Game.Run("wait 0.6");
        // With car 4's bonus, these 10 coins carry 2 bonus coins, which the asserts below expect
        // to be banked as total + 2 at game over.
        Global.incrementCoins(10);
        int total = Global.totalCoins;
        TextWriter console = Console.Out;
        var output = new StringWriter();
        // Console output is captured to count "interstitial" lines. The finally block puts the
        // console back even if an assert fails.
        Console.SetOut(output);
        try
        {
            Global.fuel = 0.05f;
            // 0.05 fuel runs out almost at once. Within 1.9 seconds the bonus is already banked
            // and saved, but the game-over screen is not yet shown. It shows by 2.1 seconds.
            Assert.DoesNotContain("GameOver", Game.Run("wait 1.9"));
            Assert.Equal(total + 2, Global.totalCoins);
            Assert.Contains("coins=" + (total + 2), Game.Saved());
            string screen = Game.Run("wait 0.2");
            Assert.Contains("Reason: OUT OF FUEL", screen);
            Assert.Contains("FinalScore: Score: " + Global.score, screen);
            Assert.Contains("HighscoreBadge", screen);
            Assert.Contains("TotalCoins: Total Coins: " + (total + 2), screen);
            Assert.Contains("[Retry]", screen);

            Assert.StartsWith("== GameScene", Game.Run("click Retry"));
            Assert.Equal(Global.IS_PLAYING, Global.gamestate);
            Global.fuel = 0.05f;
            // The retried run also runs out of fuel, well within 45 seconds of the first ad, so
            // exactly one "interstitial" line is expected.
            Game.Run("wait 2.1");
            Assert.Equal(Global.IS_GAMEOVER, Global.gamestate);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Single(output.ToString().Split('\n'), l => l.Contains("interstitial"));
        Assert.StartsWith("== MenuScene", Game.Run("click Menu"));
    }

    [Theory]
    [InlineData(Constants.LIGHTING_DAY, "headlights off ambient 1.0")]
    [InlineData(Constants.LIGHTING_MORNING, "headlights off ambient 1.0")]
    [InlineData(Constants.LIGHTING_NIGHT, "headlights on ambient 0.2")]
    public void NightIsDarkWithTheCarsLightsOn_DayAndMorningLeaveThemOff(byte lighting, string shown)
    {
        Game.Race(lighting: lighting);
        Assert.Contains(shown, Game.Run("wait 0.1"));
    }
}
