/*
 * The rules the jobs rest on: Global's fuel, health, score and coins, and the purchase bits.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// These tests call Global directly without loading a scene, and each one calls Global.reset()
/// first.
/// </summary>
public class RulesTests
{
    [Fact]
    public void FuelWarnsOnceBelow19_StopsBurningOutsideTheRace_AndCapsAtMax()
    {
        Global.reset();
        int warnings = 0;
        EventStation.DelegateVoidVoid warn = () => warnings++;
        EventStation.eveFuelLow += warn;
        // 81 leaves 19, which is not below the mark, so there is no warning. 1 more leaves 18,
        // which warns once. Ending at 18 after 82 burned means reset starts fuel at 100.
        Global.consumeFuel(81);
        Global.consumeFuel(1);
        EventStation.eveFuelLow -= warn;
        Assert.Equal(1, warnings);
        Assert.Equal(18, Global.fuel, 3);

        // While paused, consumeFuel must leave the fuel as it was.
        Global.gamestate = Constants.STATE_PAUSED;
        Global.consumeFuel(5);
        Assert.Equal(18, Global.fuel, 3);

        Global.incrementFuel(500);
        Assert.Equal(Constants.MAX_FUEL, Global.fuel);
    }

    [Fact]
    public void HealthWarnsOnceBelowThirtyPercent_AndCapsAtMax()
    {
        Global.reset();
        int warnings = 0;
        EventStation.DelegateVoidVoid warn = () => warnings++;
        EventStation.eveHealthLow += warn;
        // The second reduction crosses the low mark and warns. The third, still below the mark,
        // must not warn again.
        Global.reduceHealth(69);
        Global.reduceHealth(2);
        Global.reduceHealth(2);
        EventStation.eveHealthLow -= warn;
        Assert.Equal(1, warnings);

        Global.incrementHealth(500);
        Assert.Equal(Constants.MAX_HEALTH, Global.health);
    }

    [Fact]
    public void PassingTheHighscoreIsAnnouncedOnceARun_AndTheHighscoreFollowsTheScore()
    {
        Global.reset();
        // Reaching 10 only ties the highscore, so there is no announcement. Reaching 15 passes it
        // and is announced. Reaching 16 moves the highscore along without a second announcement.
        Global.highscore = 10;
        int announced = 0;
        EventStation.DelegateVoidVoid announce = () => announced++;
        EventStation.eveReachedHighscore += announce;
        Global.incrementScore(10);
        Assert.Equal(0, announced);
        Global.incrementScore(5);
        Global.incrementScore(1);
        EventStation.eveReachedHighscore -= announce;
        Assert.Equal(1, announced);
        Assert.Equal(16, Global.highscore);
        Assert.True(Global.highscoreAchieved);
    }

    [Fact]
    public void CoinsAddToTheTotal_WithTheCarsBonusOnTheRunsCoins()
    {
        Global.reset();
        Global.totalCoins = 100;
        // At 20 percent, 4 coins give no bonus coin and 5 give 1. The total gains only the 5
        // coins, 100 to 105, and spending 30 leaves 75.
        Global.bonusCoinPercent = 20;
        Global.incrementCoins(4);
        Assert.Equal(0, Global.bonusCoins);
        Global.incrementCoins();
        Assert.Equal(5, Global.coins);
        Assert.Equal(1, Global.bonusCoins);
        Assert.Equal(105, Global.totalCoins);
        Global.spendCoins(30);
        Assert.Equal(75, Global.totalCoins);
    }

    [Fact]
    public void EachCarIsOneBitOfThePurchaseStatus_AndABitIsNeverCleared()
    {
        // 10 is binary 1010, so bits 1 and 3 are set. Setting bit 2 makes 1110, which is 14.
        // Passing false for bit 3 leaves that bit set.
        Global.vehiclePurchaseStatus = 10;
        Assert.True(PurManager.getVehiclePurchaseStatus(3));
        Assert.False(PurManager.getVehiclePurchaseStatus(2));
        PurManager.setVehiclePurchaseStatus(2, true);
        PurManager.setVehiclePurchaseStatus(3, false);
        Assert.Equal(14, Global.vehiclePurchaseStatus);
    }
}
