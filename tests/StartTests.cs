/*
 * Tests the game's start-up flow by driving a launched scene through helpers inherited from Game,
 * which click, type, tilt and wait and then inspect shown panels, texts, audio players and saved
 * PlayerPrefs. The tests cover the first launch, the generated unique ID, the sound and music
 * switches, the loading mask and the debug controls. Several tests relaunch after Engine.Quit or a
 * second launch to check that saved preferences change the next start.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using theWalk;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void StringsFileHoldsEveryKeyTheScriptsAskFor()
    {
        string top = AppContext.BaseDirectory;
        // Walks up from the test binary's folder until the solution file is found, so the src
        // folder can be located.
        while (!File.Exists(Path.Combine(top, "theWalk.slnx")))
        {
            top = Path.GetDirectoryName(top.TrimEnd('/'));
        }
        Lang lang = new Lang(Application.dataPath + "/Resources/lang.xml", "English");
        // Collects each literal key passed to getString or showTutorial anywhere in src, counting
        // a key once even when several scripts use it.
        string[] keys = Directory.GetFiles(Path.Combine(top, "src"), "*.cs", SearchOption.AllDirectories)
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), "(getString|showTutorial)\\(\"(\\w+)\"\\)").Select(m => m.Groups[2].Value))
            .Distinct().ToArray();
        // The count is pinned, so adding or removing a key in the scripts makes this line fail
        // until it is updated.
        Assert.Equal(37, keys.Length);
        Assert.All(keys, key => Assert.NotEqual("", lang.getString(key)));
    }

    [Fact]
    public void FirstLaunchShowsTheSplashAndAsksForANameOnce()
    {
        launch();
        Assert.True(shown("LibraSplash"));
        Assert.Equal("Enter your name", text("enterNameText"));
        Assert.False(shown("mainMenu"));
        // The splash is still shown after 140 ticks and gone after 150.
        Scene.wait(140);
        Assert.True(shown("LibraSplash"));
        Scene.wait(10);
        Assert.False(shown("LibraSplash"));

        // Submitting before anything is typed leaves the name panel open.
        Scene.click("SubmitName");
        Assert.True(shown("nameSubmitPanel"));
        Scene.type("Ayşe Nur");
        Scene.click("SubmitName");
        Assert.False(shown("nameSubmitPanel"));
        Assert.True(shown("mainMenu"));
        Assert.Equal("Ayşe Nur", PlayerPrefs.GetString("name"));
        // The typed name yields an uppercase, space-free ID prefix followed by a dash.
        Assert.StartsWith("AYSENUR-", PlayerPrefs.GetString("uniqueID"));

        Engine.Quit();
        // On relaunch the saved name skips the prompt and goes straight to the menu.
        launch();
        Assert.True(shown("mainMenu"));
        Assert.False(shown("nameSubmitPanel"));
    }

    [Fact]
    public void UniqueIdEscapesReservedCharactersMapsTurkishLettersDropsSpacesAndUpperCases()
    {
        launch();
        string id = scripts.highScoreManager.GenerateUniqueID("Çağ r&b/ş");
        // For example, Ç→C, ğ→G, the space is dropped, & becomes %26, / becomes %2F, ş→S.
        Assert.StartsWith("CAGR%26B%2FS-", id);
        Assert.Equal(id, PlayerPrefs.GetString("uniqueID"));
    }

    [Fact]
    public void SoundAndMusicSwitchesAreSavedAndTheirPlayersFollow()
    {
        theSceneScripts s = launchKnownPlayer();
        AudioSource music = s.MM.GetComponent<AudioSource>(), noise = s.noiseSound.GetComponent<AudioSource>();
        Assert.True(music.isPlaying && noise.isPlaying);
        Scene.click("OpenSettings");
        Assert.Equal("On", text("soundOn"));
        Scene.click("ChangeSoundMute");
        Scene.click("ChangeMusicMute");
        Assert.True(shown("soundOffText") && shown("musicOffText"));
        Assert.False(shown("soundOnText") || shown("musicOnText"));
        Assert.False(music.isPlaying || noise.isPlaying || s.SM.isSoundActive);
        Scene.click("CloseSettings");
        Assert.True(shown("menuPanel"));

        // Both players stay silent on the next launch because the off switches were saved.
        s = launch();
        Assert.False(s.MM.GetComponent<AudioSource>().isPlaying || s.noiseSound.GetComponent<AudioSource>().isPlaying);
        Assert.True(s.soundOffText.activeSelf && s.musicOffText.activeSelf);
        Scene.click("OpenSettings");
        Scene.click("ChangeMusicMute");
        Assert.True(s.MM.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("isMusicOn"));
    }

    [Fact]
    public void LoadingMaskTurnsItsSpinnerForFourSecondsOrUntilClosed()
    {
        launchKnownPlayer();
        GameObject mask = GameObject.Find("Mask");
        Transform spinner = mask.transform.Find("maskPanel/spinner");
        Scene.click("OpenMask");
        Scene.wait(2);
        Assert.True(mask.GetComponent<Canvas>().enabled);
        Assert.NotEqual(0, spinner.localEulerAngles.z);
        // With no close click, the mask disables itself before these 200 ticks end.
        Scene.wait(200);
        Assert.False(mask.GetComponent<Canvas>().enabled);

        Scene.click("OpenMask");
        Scene.wait(2);
        Scene.click("CloseMask");
        Scene.wait(1);
        Assert.False(mask.GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void DebugResetTiltReadoutAnalyticsAndQuit()
    {
        // These preferences are seeded so that the reset can be seen clearing them.
        PlayerPrefs.SetInt("3locked", 1);
        PlayerPrefs.SetInt("splash", 1);
        Scene.tilt(0.5f);
        string log = logOf(() => launchKnownPlayer());
        Assert.Contains("Analytics: session started", log);
        Assert.Contains("Analytics: screen Scene", log);
        Assert.Equal("0.5", text("acc"));

        Scene.click("deleteAll");
        Assert.Equal(0, PlayerPrefs.GetInt("3locked") + PlayerPrefs.GetInt("firstRotate") + PlayerPrefs.GetInt("firstBirds"));
        Engine.Quit();
        // The splash flag is checked only after Quit, once the reset has been saved.
        Assert.Equal(0, PlayerPrefs.GetInt("splash"));
    }
}
