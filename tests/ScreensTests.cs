/*
 * The start, the menu, the showroom and the lighting screen, driven by the example's commands.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTests
{
    /// <summary>
    /// A fresh temp folder gives each started process a working directory without saved progress. A
    /// test that wants saves to carry over passes the same folder twice.
    /// </summary>
    static string Folder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void TheSplashHandsOverToTheMenu_AndExitEndsTheProgram()
    {
        string output = Game.Start(Folder(), "wait 1.5", "wait 1", "click Exit", "wait 1");
        // Each screen starts with "== " and the scene name. Skip(1) drops the text before the
        // first one. Start itself asserts that the process exits with code 0.
        string[] screens = output.Split("== ").Skip(1).ToArray();
        Assert.Equal(new[] { "SplashScene", "SplashScene", "MenuScene", "MenuScene" }, screens.Select(s => s.Split(' ')[0]));
    }

    [Fact]
    public void SoundManagerAndAdsLastForTheWholeRun()
    {
        // Instances taken in the menu must be the very same objects after two more scene loads.
        Game.Load("MenuScene");
        SoundManager sound = SoundManager.instance;
        Ads ads = Ads.instance;
        Game.Load("PurchaseScene");
        Game.Load("GameScene");
        Assert.True(sound != null && ads != null);
        Assert.Same(sound, SoundManager.instance);
        Assert.Same(ads, Ads.instance);
    }

    [Fact]
    public void PlayOpensTheShowroom()
    {
        Game.Load("MenuScene");
        Assert.StartsWith("== PurchaseScene", Game.Run("click Play"));
    }

    [Fact]
    public void TheVideoPays50CoinsSavedAtOnce_AndItsButtonIsDimmedUntilTheNextVideoLoads()
    {
        // 7 coins plus the video's 50 give 57, and that total is already saved to the prefs file.
        Game.Load("MenuScene", coins: 7);
        Assert.Contains("[Video]", Game.Run("wait 1.5"));
        Game.Run("click Video");
        Assert.Equal(57, Global.totalCoins);
        Assert.Contains("coins=57", Game.Saved());
        Assert.Contains("[Video, dimmed]", Game.Run("wait 0.9"));
        Assert.Contains("[Video]", Game.Run("wait 2"));
    }

    [Fact]
    public void LeftAndRightStepThroughTheCarsAndWrap_ShowingCostBonusAndBuyOrPlay()
    {
        // 1 | 1 << 7 is 129, so cars 0 and 7 are owned. Left from car 0 wraps to car 7, which is
        // owned and shows Play with no cost. Two Rights go 7 to 0 to 1, an unowned car with cost
        // 25.
        string screen = Game.Load("PurchaseScene", cars: 1 | 1 << 7);
        screen = Game.Run("wait 1", "click Left", "wait 1");
        Assert.Contains("Coin Bonus: 35 %", screen);
        Assert.Contains("[Play]", screen);
        Assert.DoesNotContain("Cost:", screen);
        screen = Game.Run("click Right", "wait 1", "click Right", "wait 1");
        Assert.Contains("Cost: 25", screen);
        Assert.Contains("Coin Bonus: 5 %", screen);
        Assert.Contains("[Buy]", screen);
        Assert.DoesNotContain("[Play]", screen);
        Assert.StartsWith("== MenuScene", Game.Run("key Escape"));
    }

    [Fact]
    public void BuyingACarTakesTwoSeconds_ThenSpendsMarksOwnedAndSaves()
    {
        // Two Rights select car 2. After 1.5 seconds nothing has been spent yet. By 2.1 seconds
        // 100 coins are gone, and the status becomes 1 | 4, which is 5.
        Game.Load("PurchaseScene", coins: 130);
        Game.Run("wait 1", "click Right", "wait 1", "click Right", "wait 1", "click Buy", "wait 1.5");
        Assert.Equal(130, Global.totalCoins);
        string screen = Game.Run("wait 0.6");
        Assert.Equal(30, Global.totalCoins);
        Assert.Contains("[Play]", screen);
        Assert.Equal(1 | 1 << 2, Global.vehiclePurchaseStatus);
        Assert.Contains("vehiclePurchaseStatus=5", Game.Saved());
    }

    [Fact]
    public void TooFewCoinsOrAnOwnedCarOnlyBlinkTheirMessage()
    {
        // cars: 3 means cars 0 and 1 are owned. buy() is called directly on car 0 to get
        // AlreadyOwned. Car 2 then cannot be afforded with 20 coins, and neither coins nor status
        // change.
        Game.Load("PurchaseScene", coins: 20, cars: 3);
        Game.Run("wait 1");
        PurManager.instance.buy();
        Assert.Contains("AlreadyOwned:", Game.Run("wait 0.1"));
        Assert.DoesNotContain("AlreadyOwned:", Game.Run("wait 4"));
        Assert.Contains("NotEnoughCoins:", Game.Run("click Right", "wait 1", "click Right", "wait 1", "click Buy"));
        Game.Run("wait 3");
        Assert.Equal(20, Global.totalCoins);
        Assert.Equal(3, Global.vehiclePurchaseStatus);
    }

    [Fact]
    public void PlayOnAnOwnedCarOpensTheLightingScreen_AndTheRaceUsesThatCar()
    {
        // 1 | 1 << 3 owns car 3, which three Rights reach from car 0.
        Game.Load("PurchaseScene", cars: 1 | 1 << 3);
        Assert.StartsWith("== LightingScene", Game.Run("wait 1", "click Right", "wait 1", "click Right", "wait 1", "click Right", "wait 1", "click Play"));
        Game.Run("click DayPlay");
        Assert.Equal("PlayerCar3", Global.player.name);
    }

    [Fact]
    public void NightModeIsBoughtOnlyWithEnoughCoins_ThenItsPlayButtonShows()
    {
        // One coin short of the cost, NightBuy changes nothing. With 5 coins to spare, exactly 5
        // remain, and the lighting bits become 3, so night is added to the bit already owned.
        string screen = Game.Load("LightingScene", coins: Scenes.NightModeCost - 1);
        Assert.DoesNotContain("[NightPlay]", Game.Run("click NightBuy"));
        Assert.Equal(Scenes.NightModeCost - 1, Global.totalCoins);

        Game.Load("LightingScene", coins: Scenes.NightModeCost + 5);
        screen = Game.Run("click NightBuy");
        Assert.Contains("[NightPlay]", screen);
        Assert.DoesNotContain("[NightBuy]", screen);
        Assert.Equal(5, Global.totalCoins);
        Assert.Contains("lightingPurchaseStatus=3", Game.Saved());
    }

    [Theory]
    [InlineData("DayPlay", Constants.LIGHTING_DAY)]
    [InlineData("Morning", Constants.LIGHTING_MORNING)]
    [InlineData("NightPlay", Constants.LIGHTING_NIGHT)]
    public void EachLightingStartsTheRaceInIt_AndEscapeGoesBackToTheShowroom(string button, byte lighting)
    {
        // lightings: 3 owns night mode, so all three buttons are shown.
        Game.Load("LightingScene", lightings: 3);
        Assert.StartsWith("== GameScene", Game.Run("click " + button));
        Assert.Equal(lighting, Global.lightingMode);
        Game.Load("LightingScene");
        Assert.StartsWith("== PurchaseScene", Game.Run("key Escape"));
    }

    [Fact]
    public void SavedProgressComesBackOnTheNextStart()
    {
        string folder = Folder();
        // Seven videos at 50 coins each, with a 1.1-second wait after each so the button is back
        // before the next click. The first start then buys car 1, opens the lighting screen and
        // buys night mode.
        var videos = Enumerable.Repeat(new[] { "click Video", "wait 1.1" }, 7).SelectMany(c => c);
        Game.Start(folder, new[] { "wait 2.5" }.Concat(videos).Concat(new[]
        {
            "click Play", "wait 1", "click Right", "wait 1", "click Buy", "wait 2.1", "click Play", "click NightBuy"
        }).ToArray());

        string output = Game.Start(folder, "wait 2.5", "click Play", "wait 1", "click Play");
        // Without Skip, screens[0] holds what comes before the first screen, so the indexes count
        // screens from one.
        string[] screens = output.Split("== ");
        Assert.Contains("Coins: 25", screens[2]);
        // A bonus of 5 percent shows that car 1, bought and played on the first start, comes back
        // selected.
        Assert.Contains("Coin Bonus: 5 %", screens[4]);
        Assert.Contains("[NightPlay]", screens[5]);
    }
}
