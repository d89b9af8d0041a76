using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using theWalk;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new install of the game: its own prefs file, the store as shipped.
public abstract class Game
{
    protected Game()
    {
        Environment.SetEnvironmentVariable("PLAYER_PREFS", Path.GetTempFileName());
        Environment.SetEnvironmentVariable("http_proxy", null);
        StandInStore.unavailable = false;
        Scene.tilt(0);
    }

    // A new run of the program: statics as a new process has them, the scene loaded, one frame.
    protected static theSceneScripts launch()
    {
        foreach (GameObject o in Engine.objects.ToArray())
        {
            UnityEngine.Object.DestroyObject(o);
        }
        theSceneScripts.splashFlag = false;
        SoundAndMusic.instance = null;
        Time.timeScale = 1;
        Scene.start();
        return scripts;
    }

    // A returning player who has seen every tutorial.
    protected static theSceneScripts launchKnownPlayer()
    {
        PlayerPrefs.SetString("name", "Ann");
        PlayerPrefs.SetString("uniqueID", "ANN");
        foreach (string key in new[] { "firstRotate", "firstWind", "firstBird", "firstBirds" })
        {
            PlayerPrefs.SetInt(key, 1);
        }
        return launch();
    }

    protected static theSceneScripts scripts
    {
        get { return GameObject.Find("theSceneScripts").GetComponent<theSceneScripts>(); }
    }

    protected static bool shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static string text(string path)
    {
        return Scene.find(path).GetComponent<Text>().text;
    }

    // What the game logs while it does the action.
    protected static string logOf(Action action)
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        action();
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        return log.ToString();
    }

    protected static void toCharacterSelect()
    {
        Scene.click("playButton");
        Scene.wait(60);
    }

    protected static void startRun()
    {
        toCharacterSelect();
        Scene.click("startGameButton");
        Scene.wait(55);
    }

    // The figure is held upright, as a perfect player would.
    protected static void balance(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            scripts.player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            scripts.player.transform.localEulerAngles = Vector3.zero;
            Scene.wait(1);
        }
    }

    protected static void fall()
    {
        Scene.tilt(1);
        for (int i = 0; i < 100 && !scripts.gameEnded; i++)
        {
            Scene.wait(1);
        }
        Scene.tilt(0);
        Assert.True(scripts.gameEnded);
    }

    // Starts the score server stand-in on a free loopback port and points the game at it.
    protected static HttpListener scoreServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        return ScoreServer.Start(port);
    }
}
