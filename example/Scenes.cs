/*
 * Builds the game's five scenes in code, in build order, with the objects each scene needs: what
 * the editor's scene files would hold. Meshes, sprites and sounds are blank placeholders; a box
 * size stands for each mesh.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public const int NightModeCost = 300;

    static readonly Vector3 CarSize = new Vector3(2, 1.5f, 4.4f);

    /// <summary>The eight cars of the showroom: car 0 is free, cost and coin bonus rise.</summary>
    public static readonly PurInfo[] Cars = Enumerable.Range(0, 8)
        .Select(i => new PurInfo { name = "Car" + i, id = i, cost = 25 * i * i, coinBonus = 5 * i }).ToArray();

    static bool registered;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        SceneManager.AddScene("SplashScene", Splash);
        SceneManager.AddScene("MenuScene", Menu);
        SceneManager.AddScene("PurchaseScene", Purchase);
        SceneManager.AddScene("LightingScene", Lighting);
        SceneManager.AddScene("GameScene", Race);
    }

    static void Splash()
    {
        GameObject managers = Obj("Managers", null, typeof(Persistent));
        SoundManager sound = managers.AddComponent<SoundManager>();
        foreach (FieldInfo f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(sound, new AudioClip { name = f.Name });
        sound.engineLoops = new[] { new AudioClip { name = "engine" }, new AudioClip { name = "boost" } };
        managers.AddComponent<Ads>();
        SceneGoto next = Obj("Splash").AddComponent<SceneGoto>();
        next.targetScene = "MenuScene";
        next.delay = 2;
        Label("Loading", "Loading...");
    }

    static void Menu()
    {
        Obj("SceneTransition", null, typeof(SceneTransition));
        MenuManager menu = Obj("MenuManager").AddComponent<MenuManager>();
        Button("Play", menu.play);
        Button("Exit", menu.exit);
        menu.rewardedVideoButton = Button("Video", menu.showRewardedVideo).GetComponent<Image>();
        CoinsLabel();
    }

    static void Purchase()
    {
        Obj("SceneTransition", null, typeof(SceneTransition));
        foreach (PurInfo car in Cars)
        {
            car.vehicle = Prefab("Showroom" + car.name, CarSize);
            car.vehicle.AddComponent<PurVehicle>().id = car.id;
        }
        PurManager shop = Obj("PurManager").AddComponent<PurManager>();
        shop.purchaseInfo = Cars;
        shop.labelCarCost = Obj("CarCost");
        shop.costText = Label("Cost", "", shop.labelCarCost.transform);
        shop.coinBonusText = Label("Bonus", "");
        shop.insufficientFundsMessage = Message("NotEnoughCoins", "Not enough coins");
        shop.alreadyOwnedMessage = Message("AlreadyOwned", "You already own this car");
        Button("Left", shop.leftPressed);
        Button("Right", shop.rightPressed);
        shop.buttonBuy = Button("Buy", shop.buy);
        shop.buttonPlay = Button("Play", shop.play);
        shop.coloredLights = Obj("ColoredLights");
        Obj("ColoredLight", shop.coloredLights.transform, typeof(Light));
        shop.spotlight = Obj("Spotlight").AddComponent<Light>();
        Set(shop, "ps", Obj("Particles").AddComponent<ParticleSystem>());
        Obj("Ambiance", null, typeof(PurchaseScreenAmbiance));
        Obj("MainLight", null, typeof(Light), typeof(MainLight));
        CoinsLabel();
    }

    static void Lighting()
    {
        Obj("SceneTransition", null, typeof(SceneTransition));
        LightingScreen screen = Obj("LightingScreen").AddComponent<LightingScreen>();
        PurLighting shop = Obj("PurLighting").AddComponent<PurLighting>();
        shop.modeCost = new[] { 0, NightModeCost };
        shop.textTotalCoins = Label("Coins", "");
        LightingModeButton day = Obj("Day").AddComponent<LightingModeButton>();
        Set(day, "buttonPlay", Button("DayPlay", screen.setDay));
        Button("Morning", screen.setMorning);
        LightingModeButton night = Obj("Night").AddComponent<LightingModeButton>();
        Set(night, "costLabel", Label("NightCost", "").gameObject);
        Set(night, "buttonBuy", Button("NightBuy", shop.buyNightMode));
        Set(night, "buttonPlay", Button("NightPlay", screen.setNight));
        shop.modebuttons = new[] { day, night };
        Obj("Back").AddComponent<BackSceneGoto>().targetScene = "PurchaseScene";
    }

    static void Race()
    {
        GameObject manager = Obj("GameManager", null, typeof(GameManager), typeof(SceneTransition), typeof(Functions));
        Prefabs prefabs = manager.AddComponent<Prefabs>();
        prefabs.crashFire = Prefab("CrashFire", Vector3.one);
        prefabs.crashSmoke = Prefab("CrashSmoke", Vector3.one);
        prefabs.crashFire.AddComponent<ParticleSystem>();
        prefabs.crashSmoke.AddComponent<ParticleSystem>();
        Obj("InitPlayerPlacement").AddComponent<InitPlayerPlacement>().playerPrefabs = Cars.Select(PlayerCar).ToArray();

        GameObject camera = Obj("Main Camera", null, typeof(Camera), typeof(CameraFollow), typeof(CameraShake));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 6, -12);
        GameObject sun = Obj("Sun", null, typeof(Light));
        sun.AddComponent<LightingMode>().directionalLight = sun.GetComponent<Light>();
        Obj("FocusLight", null, typeof(Light), typeof(FocusLight));

        Obj("SpawnerRoads").AddComponent<SpawnerRoads>().roadPrefab = Prefab("Road", new Vector3(13, 0.2f, 20));
        Obj("SpawnerBuildings").AddComponent<SpawnerBuildings>().buildings =
            new[] { Prefab("Building", new Vector3(10, 30, 12)), Prefab("Tower", new Vector3(8, 60, 8)), Prefab("House", new Vector3(12, 12, 15)) };
        SpawnerVehicles traffic = Obj("SpawnerVehicles").AddComponent<SpawnerVehicles>();
        traffic.vehicles = new[] { Traffic("Sedan", CarSize), Traffic("Van", new Vector3(2.2f, 2.2f, 5)), Traffic("Truck", new Vector3(2.5f, 3, 8)) };
        traffic.fuelCanPrefab = Pickup("FuelCan", "fuel", new Vector3(1.5f, 1.5f, 3), typeof(FuelBarrel));
        traffic.coinPrefab = Pickup("Coin", "coin", Vector3.one, typeof(PickupCoin));

        ScoreManager score = Obj("HUD").AddComponent<ScoreManager>();
        score.scoreText = Label("Score", "0");
        score.coinsText = Label("Coins", "0");
        score.fuelMeter = Meter("Fuel");
        score.damageMeter = Meter("Health");
        score.coinBlinker = Set(Obj("CoinIcon", null, typeof(Image)).AddComponent<UIBlink>(), "sprites", Sprites("coin", "coinBright"));
        score.scoreMultiplierText = Obj("Multiplier", null, typeof(Image)).AddComponent<ScoreMultiplierText>();
        score.scoreMultiplierText.sprites = Sprites("x1", "x2", "x3", "x4", "x5");
        Label("CoinsAndBonus", "0", Obj("CoinsLabel", null, typeof(CoinsLabel)).transform);
        Obj("pin", Obj("Speedometer", null, typeof(Speedometer)).transform, typeof(RectTransform));
        Obj("FrameRate", null, typeof(Text), typeof(FrameRate));
        CollisionIndicator indicator = Obj("CollisionIndicator").AddComponent<CollisionIndicator>();
        indicator.collisionLeft = Obj("CollisionLeft").AddComponent<Image>();
        indicator.collisionRight = Obj("CollisionRight").AddComponent<Image>();

        GameObject highscore = Popup("HighscorePopup", typeof(Image), typeof(AudioSource), typeof(HighscorePopup));
        Set(highscore.GetComponent<HighscorePopup>(), "sprites", Sprites("highscore", "highscoreBright"));
        GameObject lowFuel = Popup("LowFuel", typeof(AudioSource), typeof(DeactivateOnFuelHigh));
        Set(lowFuel.GetComponent<DeactivateOnFuelHigh>(), "audio", lowFuel.GetComponent<AudioSource>());
        GameObject lowHealth = Popup("LowHealth", typeof(DeactivateOnHealthHigh));
        UIEventManager events = Obj("UIEventManager").AddComponent<UIEventManager>();
        Set(Set(Set(events, "highscorePopup", highscore), "lowFuelPopup", lowFuel), "lowHealthPopup", lowHealth);
        manager.AddComponent<SpecialObjects>().highscorePopup = highscore;

        GameObject gameplay = Obj("UIGameplay");
        ButtonActions actions = gameplay.AddComponent<ButtonActions>();
        GameObject panel = Obj("Panel", gameplay.transform);
        panel.tag = "Popup";
        TipsDisplay tips = Set(Obj("Tips", panel.transform).AddComponent<TipsDisplay>(), "tips", new[]
        {
            "Hold the screen to use nitro.", "Faster driving scores more.", "Pick up fuel cans before the tank runs dry.", "Scraping a car costs health."
        });
        Label("Tip", "", tips.transform);
        UIGameOver over = panel.AddComponent<UIGameOver>();
        Text finalScore = Label("FinalScore", "", panel.transform), finalHighscore = Label("FinalHighscore", "", panel.transform);
        Set(Set(over, "scoreText", finalScore), "highscoreText", finalHighscore);
        // What only the game-over layout shows hangs under its title.
        Transform title = Label("GameOver", "GAME OVER", panel.transform).transform;
        Set(Set(over, "coinsText", Label("TotalCoins", "", title)), "goReason", Label("Reason", "", title));
        GameObject badge = Obj("HighscoreBadge", title, typeof(Image));
        badge.tag = "Popup";
        Set(over, "imageHighscore", badge);
        UIGameplay ui = gameplay.AddComponent<UIGameplay>();
        Set(Set(ui, "bg", panel), "titleGameOver", title.gameObject);
        Set(ui, "titlePaused", Label("Paused", "PAUSED", panel.transform).gameObject);
        Set(Set(ui, "butMenu", Button("Menu", actions.gotoMenu, panel.transform)), "butRetry", Button("Retry", actions.restartGame, panel.transform));
        Set(Set(ui, "butResume", Button("Resume", actions.resumeGame, panel.transform)), "textScore", finalScore.gameObject);
        Set(ui, "textHighscore", finalHighscore.gameObject);
        Button("Pause", actions.pauseGame);

        GameObject rewards = Obj("RewardManager", null, typeof(Image), typeof(AudioSource));
        ScoreRewardManager milestones = rewards.AddComponent<ScoreRewardManager>();
        Set(Set(milestones, "scoreText", Label("RewardScore", "", rewards.transform)), "coinsText", Label("RewardCoins", "", rewards.transform));
        Sprite[] backgrounds = Sprites("normal", "bright");
        Set(Set(milestones, "normalBG", backgrounds[0]), "brightBG", backgrounds[1]);
        milestones.rewards = new[] { Reward(100, 10), Reward(250, 20), Reward(500, 50) };

        GameObject hint = Obj("Hint", null, typeof(Image), typeof(DestroyOnTouch));
        hint.AddComponent<AnimateSimple>().sprites = Sprites("hand", "handPressed");
        Label("HintText", "Hold the screen to speed up", hint.transform);
    }

    static GameObject PlayerCar(PurInfo info)
    {
        GameObject car = Prefab("Player" + info.name, CarSize);
        Rigidbody body = car.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
        Box(car);
        Transform nitro = Obj("NitroParticles", car.transform).transform;
        Obj("Blue", nitro, typeof(ParticleSystem));
        Obj("Yellow", nitro, typeof(ParticleSystem));
        Obj("Headlight", car.transform, typeof(Light));
        Obj("Trail", car.transform, typeof(TrailRenderer), typeof(TrailTransform));
        Vehicle vehicle = car.AddComponent<Vehicle>();
        vehicle.wheels = Enumerable.Range(0, 4).Select(i => Obj("Wheel" + i, car.transform)).ToArray();
        Set(vehicle, "purInfo", info);
        car.AddComponent<Control>();
        return car;
    }

    static GameObject Traffic(string name, Vector3 size)
    {
        GameObject car = Prefab(name, size);
        car.tag = "vehicle";
        car.layer = 9;
        Box(car);
        return car;
    }

    static GameObject Pickup(string name, string tag, Vector3 size, Type kind)
    {
        GameObject pickup = Prefab(name, size);
        pickup.tag = tag;
        pickup.GetComponent<MeshRenderer>().localBounds = new Bounds(Vector3.zero, size);
        Box(pickup).isTrigger = true;
        pickup.AddComponent(kind);
        return pickup;
    }

    static ScoreReward Reward(int score, int coins)
    {
        var reward = new ScoreReward();
        reward.set(score, coins);
        return reward;
    }

    static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        var g = new GameObject(name, components);
        g.transform.SetParent(parent, false);
        return g;
    }

    // A box standing on its origin; the prefab and its children never run, their clones do.
    static GameObject Prefab(string name, Vector3 size)
    {
        GameObject g = Obj(name);
        g.isPrefab = true;
        g.AddComponent<MeshRenderer>().localBounds = new Bounds(new Vector3(0, size.y / 2, 0), size);
        return g;
    }

    static BoxCollider Box(GameObject g)
    {
        Bounds mesh = g.GetComponent<MeshRenderer>().localBounds;
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.center = mesh.center;
        box.size = mesh.size;
        return box;
    }

    static Text Label(string name, string text, Transform parent = null)
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, Action onClick, Transform parent = null)
    {
        GameObject g = Obj(name, parent, typeof(Image));
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    static GameObject Popup(string name, params Type[] components)
    {
        GameObject g = Obj(name, null, components);
        g.tag = "Popup";
        g.SetActive(false);
        return g;
    }

    static BlinkForSeconds Message(string name, string text)
    {
        GameObject g = Label(name, text).gameObject;
        g.SetActive(false);
        return g.AddComponent<BlinkForSeconds>();
    }

    static void CoinsLabel() => Label("Coins", "", Obj("TotalCoinsLabel", null, typeof(TotalCoinsLabel)).transform);

    static StatsMeter Meter(string name)
    {
        GameObject g = Obj(name, null, typeof(Image));
        StatsMeter meter = g.AddComponent<StatsMeter>();
        meter.fillImage = g.GetComponent<Image>();
        meter.alternateSprites = Sprites(name, name + "Low");
        return meter;
    }

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    // Fills a field the way the editor fills a serialized one, private ones too.
    static T Set<T>(T target, string field, object value)
    {
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return target;
    }
}
