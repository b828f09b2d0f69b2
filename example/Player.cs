/*
 * Runs the game at 60 frames a second of game time, turns the example's commands into input, and
 * shows the screen as text: the scene, the shown Texts, gauges, popups and panels, the buttons one
 * can press, and in the race the car and what lies ahead in each lane.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Player
{
    public const float FrameTime = 1 / 60f;

    public string Start()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Frames(2);
        return Screen();
    }

    const string Usage = "Commands: click NAME, key NAME, hold NAME SECONDS, tilt X, wait SECONDS.";

    public string Run(string line)
    {
        try
        {
            return Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            return Usage;
        }
    }

    static string Do(string[] words)
    {
        switch (words[0])
        {
            case "click":
                Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.enabled && b.name == words[1]);
                if (button == null) return "No button " + words[1] + " is shown.";
                button.onClick.Invoke();
                Frames(2);
                break;
            case "key":
                Hold(words[1], 1);
                Frames(1);
                break;
            case "hold":
                Hold(words[1], Count(words[2]));
                break;
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(words[1]), 0, 0);
                break;
            case "wait":
                Frames(Count(words[1]));
                break;
            default:
                return Usage;
        }
        return Screen();
    }

    static int Count(string seconds) => (int)Math.Round(float.Parse(seconds) / FrameTime);

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Application.quitRequested; i++) Engine.Frame(FrameTime);
    }

    // A key, or touch for the screen, held down for that many frames.
    static void Hold(string name, int frames)
    {
        KeyCode key = name == "touch" ? KeyCode.None : Enum.Parse<KeyCode>(name);
        if (key == KeyCode.None) Input.touching = true; else Input.PressKey(key);
        Frames(frames);
        if (key == KeyCode.None) Input.touching = false; else Input.ReleaseKey(key);
    }

    public static string Screen()
    {
        var s = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        foreach (Text t in Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.color.a > 0 && t.text.Length > 0))
            s.Append(t.name + ": " + t.text + "\n");
        foreach (StatsMeter m in Object.FindObjectsOfType<StatsMeter>())
            s.Append(m.name + " gauge: " + m.fillImage.fillAmount.ToString("0.00") + "\n");
        GameObject[] shown = GameObject.FindGameObjectsWithTag("Popup");
        if (shown.Length > 0) s.Append("Shown: " + string.Join(", ", shown.Select(g => g.name)) + "\n");
        s.Append("Buttons:" + string.Concat(Object.FindObjectsOfType<Button>().Where(b => b.enabled)
            .Select(b => " [" + b.name + (b.GetComponent<Image>()?.color.a < 1 ? ", dimmed" : "") + "]")) + "\n");
        if (SceneManager.GetActiveScene().name == "GameScene" && Global.player != null) s.Append(Race());
        return s.ToString();
    }

    static string Race()
    {
        Vector3 p = Global.player.transform.position;
        string multiplier = Object.FindObjectsOfType<ScoreMultiplierText>().FirstOrDefault()?.image.sprite.name;
        string lights = Global.player.GetComponentsInChildren<Light>().Length > 0 ? "on" : "off";
        CollisionIndicator flash = CollisionIndicator.instance;
        string sides = (flash.collisionLeft.color.a > 0 ? " flash left" : "") + (flash.collisionRight.color.a > 0 ? " flash right" : "");
        var s = new StringBuilder($"Car: speed {Control.speed:0} {multiplier} x {p.x:0.00} y {p.y:0.00} z {p.z:0.0} headlights {lights} ambient {RenderSettings.ambientIntensity:0.0}{sides}\nAhead:");
        string[] lanes = { "left", "middle", "right" };
        Collider[] colliders = Object.FindObjectsOfType<Collider>();
        for (int i = 0; i < 3; i++)
        {
            Collider next = colliders
                .Where(c => c.gameObject != Global.player && Math.Abs(c.transform.position.x - SpawnerVehicles.spawnX[i]) < 1.5f)
                .Where(c => c.transform.position.z > p.z && c.transform.position.z < p.z + 200)
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            s.Append($" {lanes[i]} " + (next == null ? "clear" : $"{next.tag} {next.transform.position.z - p.z:0}m") + (i < 2 ? " |" : "\n"));
        }
        return s.ToString();
    }
}
