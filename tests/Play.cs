using System;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Plays the game through the host's scenes as a player would: start, tap, wait, read the screen.
static class Play
{
    static Play() { Scenes.Register(); }

    /// <summary>A first start: nothing saved, the splash tapped through to the main menu.</summary>
    public static void Start()
    {
        Engine.Reset();
        if (AdsManager.Instance != null) AdsManager.Instance.Paid = false;
        CnInputManager.SetAxis("Horizontal", 0);
        CnInputManager.SetAxis("Vertical", 0);
        Relaunch();
    }

    /// <summary>Starts the game again with what was saved.</summary>
    public static void Relaunch()
    {
        Engine.LoadScene("Splash");
        Engine.Frame();
        Click("Tap");
    }

    public static void Click(string name) { Assert.True(Engine.Click(name), "no button " + name); }
    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static bool Shown(string name) { return Engine.Find(name) != null; }
    public static string Text(string name) { return Engine.Find(name).GetComponent<Text>().text; }
    public static bool Enabled(string name) { return Engine.Find(name).GetComponent<Button>().interactable; }
    public static string Sprite(string name) { return Engine.Find(name).GetComponent<Image>().sprite.name; }
    public static T Get<T>(string name) where T : Component { return Engine.Find(name).GetComponent<T>(); }

    /// <summary>Plays from the menu into a mission, with saved progress up to that level, and
    /// unless told not to starts its clock once the objective is typed (the showroom has none).</summary>
    public static void Mission(int mode, int level, bool startClock = true)
    {
        PlayerPrefs.SetInt("MissionMode_" + mode, level);
        Click("Play");
        Click(mode == 1 ? "NightMissions" : "SnowMissions");
        Click("Level" + level);
        Click("PlayLevel");
        Click("Continue");
        Until(() => Shown("Continue"));
        Click("Continue");
        Until(() => Scene != "MainMenu");
        Engine.Frame();
        if (startClock && (mode == 1 || level > 1))
        {
            Until(() => Shown("OK"));
            Click("OK");
        }
    }

    /// <summary>Runs frames until the condition holds, for at most the given game time.</summary>
    public static void Until(Func<bool> condition, float seconds = 30)
    {
        for (int frames = (int)(seconds / Engine.Step); !condition() && frames > 0; frames--) Engine.Frame();
        Assert.True(condition(), "still waiting after " + seconds + " s");
    }

    public static void Move(float horizontal, float vertical)
    {
        CnInputManager.SetAxis("Horizontal", horizontal);
        CnInputManager.SetAxis("Vertical", vertical);
    }

    public static Vector3 Position(string name) { return Engine.Find(name).transform.position; }
}
