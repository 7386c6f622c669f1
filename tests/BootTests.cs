/*
 * Drives the boot and menu flow end to end. Each test starts the game with Scenes.Boot or
 * StartGame, advances play with Run in seconds, then reads the active scene name, the stored
 * PlayerPrefs and whether named objects are active. Most timings bracket a switch, with one check
 * shortly before the expected change and one shortly after, so the test fails if the delay moves
 * either way. Menu actions are fired through Do strings, and the restart and light tests depend on
 * how many presses or seconds have passed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Boot, the menu's enter, restart, light and music.</summary>
public class BootTests : GameTest
{
    [Fact]
    public void FirstRunGoesToMenuWithSettingsOn_ASaveGoesStraightToGame()
    {
        Scenes.Boot();
        // A first boot is still loading at 2.4 s and has reached the menu by 2.7 s, so the splash
        // ends between the two.
        Run(2.4f);
        Assert.Equal("loading", Scene);
        Run(0.3f);
        Assert.Equal("menu", Scene);
        // A first run finds no settings and stores all three as "yes".
        Assert.Equal("yes", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("yes", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("yes", PlayerPrefs.GetString("AutoSaveOn"));

        SceneManagerLoad("game");
        // Entering the game once stores DearPlayer = "yes". After Engine.Reset the boot sees it
        // and skips the menu.
        Assert.Equal("yes", PlayerPrefs.GetString("DearPlayer"));
        Engine.Reset();
        Scenes.Boot();
        Run(2.7f);
        Assert.Equal("game", Scene);
    }

    private static void SceneManagerLoad(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        // The stub runs a pending scene load at the end of a frame, so a short run is needed
        // before the new scene is current.
        Run(0.2f);
    }

    [Fact]
    public void EnterGameShowsLoadingThenOpensGameAfterLoadingTime()
    {
        Scenes.Boot();
        Run(2.7f);
        Do("call Menu Menu EnterGame");
        Assert.True(Active("Canvas/loading"));
        // The game must still be on the menu 0.2 s before loadingTime ends and must have switched
        // 0.1 s after it.
        Run(GameDefine.loadingTime - 0.2f);
        Assert.Equal("menu", Scene);
        Run(0.3f);
        Assert.Equal("game", Scene);
    }

    [Fact]
    public void RestartCountsDownThenWipesTheSaveButKeepsLanguageAndReview()
    {
        StartGame();
        LanguageBase.SetLanguage(2);
        PlayerPrefs.SetString("review", "done");
        UnityEngine.SceneManagement.SceneManager.LoadScene("menu");
        Run(0.2f);
        Assert.True(Active("Canvas/btn_restart"));

        // The second of six presses shows message 525 with 4, the presses still needed. The save
        // survives the fifth press and is wiped on the sixth.
        Do("call Menu Menu Restart");
        Do("call Menu Menu Restart");
        Assert.Equal(string.Format(LanguageBase.GetString(525), 4), GameObject.Find("sysmsg/msgs").transform.GetChild(1).Find("msg").GetComponent<Text>().text);
        for (int i = 0; i < 3; i++) Do("call Menu Menu Restart");
        Assert.Equal("yes", PlayerPrefs.GetString("DearPlayer"));
        Do("call Menu Menu Restart");

        // The wipe removes the player keys and DearPlayer but keeps Language (set to 2 above) and
        // review.
        Assert.Equal("", PlayerPrefs.GetString("DearPlayer"));
        Assert.False(PlayerPrefs.HasKey("Player.Money"));
        Assert.Equal(2, PlayerPrefs.GetInt("Language"));
        Assert.Equal("done", PlayerPrefs.GetString("review"));
        Assert.Equal("loading", Scene);
        Run(2.7f);
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void MenuLightFlashesForTwoSecondsAndMusicFollowsTheSetting()
    {
        Scenes.Boot();
        Run(2.7f);
        Assert.False(Node("BackgroundMusic").GetComponent<AudioSource>().mute);
        Assert.False(Active("Light"));
        // The light stays off for the first 2.7 s and is on 5.1 s later. It is off again after a
        // further 2.1 s, so a flash lasts about two seconds.
        Run(5.1f);
        Assert.True(Active("Light"));
        Run(2.1f);
        Assert.False(Active("Light"));
        // The next flash comes 4 to 6 s after the last one began.
        Run(1.7f);
        Assert.False(Active("Light"));
        bool flashed = false;
        // The next flash time is random, so the light is sampled every 0.1 s over 2.5 s rather
        // than at one instant.
        for (int i = 0; i < 25; i++)
        {
            Run(0.1f);
            flashed |= Active("Light");
        }
        Assert.True(flashed);

        PlayerPrefs.SetString("MusicOn", "no");
        // MusicInit is called again so the mute state is taken from the changed pref.
        GameLogic.MusicInit();
        Assert.True(Node("BackgroundMusic").GetComponent<AudioSource>().mute);
    }
}
