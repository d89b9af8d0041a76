/*
 * Plays runs frame by frame, holding the figure upright with balance and forcing falls with fall.
 * It then checks scoring, tokens, tutorials, pause, track recycling, wind and the menu routes
 * after a fall. Private wind state is read and driven by reflection so that every direction can be
 * forced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using theWalk;
using Xunit;

public class RunTests : Game
{
    [Fact]
    public void ARunWalksFallsAndPaysTheTokensOnce()
    {
        theSceneScripts s = launchKnownPlayer();
        startRun();
        Assert.True(s.gamePlay && shown("inGame"));
        Assert.True(s.player.transform.Find("char1Player").GetComponent<Animator>().GetBool("walk"));
        balance(100);
        // 100 upright frames after the start reach exactly 5 metres.
        Assert.Equal(5, int.Parse(text("highScoreGame")));
        fall();
        Scene.wait(1);
        int metres = PlayerPrefs.GetInt("highScore");
        // On a fresh install the best equals this run's metres. Tokens must match it and must not
        // be paid a second time 200 frames later.
        Assert.Equal(metres, PlayerPrefs.GetInt("currency"));
        Scene.wait(200);
        Assert.Equal(metres, PlayerPrefs.GetInt("currency"));
        Assert.Equal(metres.ToString(), text("metersWalkedText"));
        Assert.Equal(metres.ToString(), text("currencyText"));
    }

    [Fact]
    public void TutorialsFreezeTimeUntilClosedAndShowOnceAndPauseResumes()
    {
        PlayerPrefs.SetString("name", "Ann");
        theSceneScripts s = launch();
        startRun();
        Assert.True(shown("tutorialPanel"));
        Assert.Equal("Tilt your phone to keep the walker upright.", text("tutorialText"));
        float z = s.player.transform.position.z;
        Scene.wait(10);
        // An open tutorial holds z still, and closing it lets the figure advance.
        Assert.Equal(z, s.player.transform.position.z);
        Scene.click("tutorialPanel");
        balance(10);
        Assert.True(s.player.transform.position.z > z);
        Assert.False(shown("tutorialPanel"));

        // Pause holds z still in the same way until resumed.
        Scene.click("pauseButton");
        z = s.player.transform.position.z;
        Scene.wait(10);
        Assert.True(shown("pauseScreen"));
        Assert.Equal(z, s.player.transform.position.z);
        Scene.click("resumeButton");
        balance(1);
        Assert.True(s.player.transform.position.z > z);
        Assert.Equal(1, PlayerPrefs.GetInt("firstRotate"));
    }

    [Fact]
    public void TrackPiecesRecycleAheadAndTheRopeKeepsItsDistance()
    {
        theSceneScripts s = launchKnownPlayer();
        // The rope's z offset from the camera is taken before the run and must hold to 3 decimals
        // while the camera moves.
        Transform rope = GameObject.Find("rope").transform, cam = Camera.main.transform, end = GameObject.Find("Endpoint").transform;
        float distance = rope.position.z - cam.position.z;
        startRun();
        balance(60);
        // Track pieces and Endpoint jump ahead by 20. After 60 frames track0 is at 20 and Endpoint
        // at 40; after 250 more, track1 is at 40 and Endpoint at 60.
        Assert.Equal(20, GameObject.Find("track0").transform.position.z);
        Assert.Equal(40, end.position.z);
        balance(250);
        Assert.Equal(40, GameObject.Find("track1").transform.position.z);
        Assert.Equal(60, end.position.z);
        Assert.Equal(distance, rope.position.z - cam.position.z, 3);
    }

    [Fact]
    public void WindTurnsTheCompassAndABirdLandsOnTheStick()
    {
        theSceneScripts s = launchKnownPlayer();
        startRun();
        balance(200);
        // By frame 200 the wind has started, with strength 1 to 3 and the compass at one of six
        // angles; 0 and 180 are not accepted.
        Assert.Contains(text("windStr"), new[] { "1", "2", "3" });
        Assert.Contains((int)Math.Round(s.windCompass.localEulerAngles.z), new[] { 45, 90, 135, 225, 270, 315 });
        balance(120);
        Assert.Equal("stick", s.bird.transform.parent.name);
    }

    [Fact]
    public void CompassAngleAndPushSideForEachWindDirection()
    {
        theSceneScripts s = launchKnownPlayer();
        startRun();
        Func<string, int> field = name => Convert.ToInt32(typeof(theSceneScripts).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s));
        int[] angles = { 45, 90, 135, -135, -90, -45 };
        HashSet<int> seen = new HashSet<int>();
        while (seen.Count < 6)
        {
            // Zeroing both timers makes windGenerator pick a new wind at once. The loop runs until
            // all six directions have come up.
            s.windTimer = 0;
            s.birdTimer = 0;
            typeof(theSceneScripts).GetMethod("windGenerator", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(s, null);
            int direction = field("windDirection");
            seen.Add(direction);
            // Direction d expects angles[d-1]. Directions 1 to 3 push the z spin positive and 4 to
            // 6 push it negative; direction 5, for example, gives -90 and sign -1.
            Assert.Equal(angles[direction - 1], field("windAngle"));
            balance(1);
            Assert.Equal(direction <= 3 ? 1 : -1, Math.Sign(s.player.GetComponent<Rigidbody>().angularVelocity.z));
        }
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(29, false)]
    [InlineData(31, true)]
    [InlineData(180, true)]
    [InlineData(329, true)]
    [InlineData(331, false)]
    public void FallBandsOfThreshold30(float angle, bool falls)
    {
        // The game ends within one frame once the tilt passes 30 degrees either side of upright:
        // 29 and 331 stand, while 31 and 329 fall.
        theSceneScripts s = launchKnownPlayer();
        startRun();
        s.player.transform.localEulerAngles = new Vector3(0, 0, angle);
        Scene.wait(1);
        Assert.Equal(falls, s.gameEnded);
    }

    [Fact]
    public void RestartAndTheTwoWaysBack()
    {
        theSceneScripts s = launchKnownPlayer();
        startRun();
        balance(20);
        fall();
        // Restart keeps play running, puts the figure back at z -10 and zeroes the score.
        Scene.click("restartButton");
        Assert.True(s.gamePlay);
        Assert.False(shown("endGame"));
        Assert.Equal(-10, s.player.transform.position.z);
        Scene.wait(1);
        Assert.Equal("0", text("highScoreGame"));

        fall();
        Scene.wait(100);
        // backToPlayMenu shows the play menu with the token text refreshed.
        Scene.click("backToPlayMenu");
        Assert.True(shown("playMenu"));
        Assert.False(shown("inGame"));
        Assert.Equal(PlayerPrefs.GetInt("currency").ToString(), text("currencyTxt"));

        Scene.click("startGameButton");
        Scene.wait(55);
        fall();
        // Going to the main menu reloads the scene and gives a new scripts instance. The earlier
        // SoundAndMusic stays the only one, and neither the splash nor the name panel returns.
        SoundAndMusic music = SoundAndMusic.instance;
        Scene.click("backToMainMenuButton");
        Scene.wait(1);
        Assert.NotSame(s, scripts);
        Assert.True(shown("mainMenu"));
        Assert.False(shown("LibraSplash") || shown("nameSubmitPanel"));
        Assert.Same(music, Engine.objects.Select(o => o.GetComponent<SoundAndMusic>()).Single(m => m != null));
    }
}
