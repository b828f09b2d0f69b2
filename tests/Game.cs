/*
 * The tests drive the game as the example does. It starts once for the whole run, with a
 * PlayerPrefs file of the tests' own; each test sets the saved state it needs and loads its scene.
 * Tests share that state, so they run one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    static readonly Player player = new Player();

    [ModuleInitializer]
    internal static void UseOwnPrefsFile()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");
        File.Delete(PlayerPrefs.path);
    }

    static Game() => player.Start();

    public static string Run(params string[] commands)
    {
        string screen = "";
        foreach (string command in commands) screen = player.Run(command);
        return screen;
    }

    /// <summary>Loads a scene with this saved state: coins, owned cars and lightings as bits.</summary>
    public static string Load(string scene, int coins = 0, int cars = 1, int lightings = 1, int car = 0, byte lighting = 0)
    {
        Global.totalCoins = coins;
        Global.vehiclePurchaseStatus = cars;
        Global.lightingPurchaseStatus = lightings;
        Global.selectedVehicle = Global.playerPrefabId = car;
        Global.lightingMode = lighting;
        Global.highscore = 1000;
        Time.timeScale = 1;
        UnityEngine.Random.InitState(7);
        SceneManager.LoadScene(scene);
        return Run("wait 0.05");
    }

    /// <summary>A race; without traffic unless asked, so that nothing crashes into the car by chance.</summary>
    public static GameObject Race(bool traffic = false, int car = 0, byte lighting = 0)
    {
        Load("GameScene", car: car, lighting: lighting);
        if (!traffic) UnityEngine.Object.FindObjectsOfType<SpawnerVehicles>()[0].CancelInvoke();
        Run("wait 0.05");
        return Global.player;
    }

    /// <summary>A copy of one of the spawner's prefabs, placed as the spawner would.</summary>
    public static GameObject Spawn(Func<SpawnerVehicles, GameObject> prefab, Vector3 position, Quaternion rotation) =>
        UnityEngine.Object.Instantiate(prefab(UnityEngine.Object.FindObjectsOfType<SpawnerVehicles>()[0]), position, rotation);

    public static string Saved() => File.ReadAllText(PlayerPrefs.path);

    /// <summary>Starts the example itself in a folder of its own, with these lines as input.</summary>
    public static string Start(string folder, params string[] input)
    {
        var start = new ProcessStartInfo("dotnet", typeof(Player).Assembly.Location)
        {
            WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", input) + "\n");
        process.StandardInput.Close();
        process.BeginErrorReadLine();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }
}
