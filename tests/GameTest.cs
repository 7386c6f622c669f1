using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared engine and an empty prefs file of its own, and plays the game
/// through the scenes that the start builds.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Engine.Reset();
        PlayerPrefs.Reload();
        // Statics outlive scenes in Unity too; a fresh test starts them as a fresh run would.
        GameLogic2.TimeGo = true;
        GameLogic2.viewAD_Award = -1;
        GameLogic2.viewAD_Company = -1;
        GameLogic.OpenUICount = 0;
        GameLogic.IsEarnBig = false;
        GameLogic.IsGetBigMoney = false;
        GameLogic.InterviewSuccess = false;
    }

    public void Dispose()
    {
        Engine.Reset();
        File.Delete(prefsFile);
    }

    /// <summary>Runs frames for the given game time.</summary>
    protected static void Run(float seconds, float dt = 0.1f)
    {
        for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Engine.RunFrame(dt);
    }

    /// <summary>A start command (call, type, tap, show), then one frame, as a click comes between frames.</summary>
    protected static string Do(string command)
    {
        string result = Commands.Execute(command);
        Engine.RunFrame(0.01f);
        return result;
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>The node at path, active or not (GameObject.Find finds active ones only).</summary>
    protected static GameObject Node(string path) { return Commands.Find(path); }

    protected static string TextOf(string path) { return Node(path).GetComponent<Text>().text; }

    protected static bool Active(string path) { return Node(path).activeSelf; }

    protected static T Game<T>() where T : Component { return GameObject.Find("Game").GetComponent<T>(); }

    /// <summary>Boots the start's scenes and opens "game" (a new save unless one was made).</summary>
    protected static void StartGame()
    {
        Scenes.Boot();
        SceneManager.LoadScene("game");
        Run(1f);
    }

    /// <summary>A new game with race 1 chosen and its tip closed, the clock running.</summary>
    protected static void StartPlanet()
    {
        StartGame();
        Do("call Game UI_ChooseRace Choose @Canvas/UI/UI_ChooseRace/window/race1");
        Do("call Game SystemTip CloseTip @Canvas/UI/tips/systemTip(Clone)");
    }

    /// <summary>A "yyyy-MM-dd HH:mm:ss" stamp the given seconds ago, as the code writes times.</summary>
    protected static string Ago(double seconds) { return DateTime.Now.AddSeconds(-seconds).ToString("yyyy-MM-dd HH:mm:ss"); }
}
