// The start's scene: every object the scripts find by name and every public field they read,
// wired as the scene's inspector would, panels active or not as the scripts expect at load; and
// the player's commands, which tests call too.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using theWalk;

public static class Scene
{
    static GameObject obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        if (parent != null)
        {
            o.transform.SetParent(parent.transform);
        }
        o.SetActive(active);
        return o;
    }

    static GameObject at(GameObject o, float x, float y, float z)
    {
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static Text text(string name, GameObject parent)
    {
        return obj(name, parent).AddComponent<Text>();
    }

    // A button whose listener the inspector sets, when one is given.
    static GameObject button(string name, GameObject parent, Action onClick = null, bool active = true)
    {
        GameObject o = obj(name, parent, active);
        Button b = o.AddComponent<Button>();
        if (onClick != null)
        {
            b.onClick.AddListener(onClick);
        }
        return o;
    }

    // A buy dialog: a message "Text" and a "Button" with its own "Text".
    static GameObject dialog(string name, GameObject parent)
    {
        GameObject o = obj(name, parent, false);
        text("Text", o);
        text("Text", button("Button", o));
        return o;
    }

    // A switch's "on" or "off" label: "NAMEText" holding the text "NAME" and its shadow "NAMEBack".
    static GameObject switchLabel(string name, GameObject parent, out Text back, out Text front)
    {
        GameObject o = obj(name + "Text", parent);
        back = text(name + "Back", o);
        front = text(name, o);
        return o;
    }

    // An object with an audio source, for one of the sound managers.
    static GameObject audio(string name)
    {
        GameObject o = obj(name);
        o.AddComponent<AudioSource>();
        return o;
    }

    // Blank placeholders for the sounds.
    static AudioClip[] clips(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();
    }

    public static void build()
    {
        obj("StoreManager").AddComponent<shopManager>();
        obj("GAv3").AddComponent<GoogleAnalyticsV3>();
        obj("SoundAndMusic").AddComponent<SoundAndMusic>().isPersistant = true;
        GameObject scripts = obj("theSceneScripts");
        theSceneScripts s = scripts.AddComponent<theSceneScripts>();
        scripts.AddComponent<langSetup>();
        scripts.AddComponent<Characters>();

        // the world: camera, lights, the figure on its rope, birds and the track pieces
        GameObject cam = at(obj("Main Camera"), 0, -8.5f, -16);
        cam.transform.localEulerAngles = new Vector3(10, 0, 0);
        cam.AddComponent<Camera>();
        cam.AddComponent<camera>();
        s.cameraPos = at(obj("cameraPos"), 0, -8.5f, -16).transform;
        s.sceneLight = obj("sceneLight").AddComponent<Light>();
        s.spotLight = obj("spotLight").AddComponent<Light>();
        s.clouds = obj("clouds");

        s.player = at(obj("Player"), 0, -10, -10);
        s.player.AddComponent<Rigidbody>();
        s.player.AddComponent<Collider>();
        for (int i = 1; i <= 5; i++)
        {
            obj("char" + i + "Player", s.player).AddComponent<Animator>();
        }
        s.char1 = s.player.transform.GetChild(0).gameObject;
        GameObject stick = at(obj("stick", s.player), 0, -9.3f, -10);
        s.balanceStick = at(obj("balanceStick", stick), 0, -9.3f, -10).transform;
        at(obj("rope"), 0, -10.68f, 700).AddComponent<RopeCameraFollow>().camera = cam.transform;
        s.birds = obj("birds");
        s.bird = obj("bird");
        s.bird.AddComponent<Animator>();

        enviroment env = obj("enviroment").AddComponent<enviroment>();
        env.script = s;
        env.envCap = 50;
        env.tracks = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            GameObject track = at(obj("track" + i), 0, -10, -40 + 20 * i);
            track.AddComponent<PathScript>().endPoint = at(obj("end", track), 0, -10, -20 + 20 * i).transform;
            GameObject trigger = at(obj("trigger", track), 0, -10, -40 + 20 * i);
            trigger.AddComponent<Collider>().size = new Vector3(4, 4, 1);
            trigger.AddComponent<EnvTrigger>().envScript = env;
            env.tracks.Add(track);
        }
        env.Endpoint = at(obj("Endpoint"), 0, -10, 20);

        s.SM = audio("SoundManager").AddComponent<SoundManager>();
        s.SM.sounds = clips("sound", 8);
        s.MM = audio("MusicManager").AddComponent<MusicManager>();
        s.MM.musics = clips("music", 1);
        s.windSound = audio("windSound").AddComponent<OtherSounds>();
        s.windSound.sounds = clips("wind", 1);
        s.noiseSound = audio("noiseSound").AddComponent<OtherSounds>();
        s.noiseSound.sounds = clips("noise", 1);

        HighScoreManager scores = obj("HighScoreManager").AddComponent<HighScoreManager>();
        s.highScoreManager = scores;

        // the interface
        GameObject canvas = obj("Canvas");
        text("acc", canvas);
        s.LibraSplash = obj("LibraSplash", canvas);

        s.nameSubmitPanel = obj("nameSubmitPanel", canvas);
        s.enterNameText = text("enterNameText", s.nameSubmitPanel);
        s.nameField = obj("nameField", s.nameSubmitPanel).AddComponent<InputField>();
        s.submitText = text("submitText", button("SubmitName", s.nameSubmitPanel, s.SubmitName));

        s.mainMenu = obj("mainMenu", canvas, false);
        s.menuPanel = obj("menuPanel", s.mainMenu);
        s.highScoreMain = text("highScoreMain", s.menuPanel);
        button("playButton", s.menuPanel, s.playButton);
        button("OpenSettings", s.menuPanel, s.OpenSettings);
        button("OpenHighScores", s.menuPanel, s.OpenHighScores);
        s.restoreButton = button("restoreButton", s.menuPanel).GetComponent<Button>();
        s.restorePurchaseTxt = text("restorePurchaseTxt", s.restoreButton.gameObject);
        button("deleteAll", s.menuPanel, s.deleteAll);

        s.settingsPanel = obj("settingsPanel", s.mainMenu, false);
        s.settingsStatic = text("settingsStatic", s.settingsPanel);
        s.musicStatic = text("musicStatic", s.settingsPanel);
        GameObject music = button("ChangeMusicMute", s.settingsPanel, s.ChangeMusicMute);
        s.musicOnText = switchLabel("musicOn", music, out s.musicOnBack, out s.musicOn);
        s.musicOffText = switchLabel("musicOff", music, out s.musicOffBack, out s.musicOff);
        s.soundStatic = text("soundStatic", s.settingsPanel);
        GameObject sound = button("ChangeSoundMute", s.settingsPanel, s.ChangeSoundMute);
        s.soundOnText = switchLabel("soundOn", sound, out s.soundOnBack, out s.soundOn);
        s.soundOffText = switchLabel("soundOff", sound, out s.soundOffBack, out s.soundOff);
        button("CloseSettings", s.settingsPanel, s.CloseSettings);

        s.highscorePanel = obj("highscorePanel", s.mainMenu, false);
        s.highscoreStatic = text("highscoreStatic", s.highscorePanel);
        scores.firstPlayer = text("firstPlayer", s.highscorePanel);
        scores.secondPlayer = text("secondPlayer", s.highscorePanel);
        scores.thirdPlayer = text("thirdPlayer", s.highscorePanel);
        s.youScoreStatic = text("youScoreStatic", s.highscorePanel);
        scores.thisPlayer = text("thisPlayer", s.highscorePanel);
        button("CloseHighScores", s.highscorePanel, s.CloseHighScores);

        s.playMenu = obj("playMenu", canvas, false);
        s.characterName = text("characterName", s.playMenu).gameObject;
        s.characterInfo = text("characterInfo", s.playMenu).gameObject;
        s.currencyTxt = text("currencyTxt", s.playMenu);
        s.changeCharacterLeft = button("changeCharacterLeft", s.playMenu);
        s.changeCharacterRight = button("changeCharacterRight", s.playMenu);
        s.buyCharCurrency = button("buyCharCurrency", s.playMenu);
        text("Text", s.buyCharCurrency);
        s.startGameButton = button("startGameButton", s.playMenu);
        s.buyCheckMenu = button("buyCheckMenu", s.playMenu, null, false);
        s.buyWithCurrency = dialog("buyWithCurrency", s.playMenu);
        s.buyFromMarket = dialog("buyFromMarket", s.playMenu);

        s.inGame = obj("inGame", canvas, false);
        s.activeInGameScene = obj("activeInGameScene", s.inGame);
        s.highScoreGame = text("highScoreGame", s.activeInGameScene);
        s.windCompass = obj("windCompass", s.activeInGameScene).transform;
        s.windStr = text("windStr", s.activeInGameScene);
        s.pauseButton = button("pauseButton", s.activeInGameScene).GetComponent<Button>();
        s.pauseScreen = obj("pauseScreen", s.inGame, false);
        s.pauseStatic = text("pauseStatic", s.pauseScreen);
        s.resumeButton = button("resumeButton", s.pauseScreen).GetComponent<Button>();
        s.resumeButtonTxt = text("resumeButtonTxt", s.resumeButton.gameObject);
        s.restartButtonTxt = text("restartButtonTxt", button("pauseRestartButton", s.pauseScreen, s.restartGame));
        s.tutorialPanel = button("tutorialPanel", canvas, null, false);
        text("tutorialText", s.tutorialPanel);

        s.endGame = obj("endGame", canvas, false);
        s.gameoverStatic = text("gameoverStatic", s.endGame);
        s.meterStatic = text("meterStatic", s.endGame);
        s.metersWalkedText = text("metersWalkedText", s.endGame);
        s.timeStatic = text("timeStatic", s.endGame);
        s.timePassedText = text("timePassedText", s.endGame);
        s.cashStatic = text("cashStatic", s.endGame);
        s.currencyText = text("currencyText", s.endGame);
        s.restartButton = button("restartButton", s.endGame);
        s.restartButtonTxtGameOver = text("restartButtonTxtGameOver", s.restartButton);
        button("backToPlayMenu", s.endGame, s.backToPlayMenu);
        s.backToMainMenuButton = button("backToMainMenuButton", s.endGame);

        // the loading mask: a canvas of its own, its spinner the first child of its first child
        GameObject mask = obj("Mask", canvas);
        mask.AddComponent<Canvas>().enabled = false;
        MaskController maskController = mask.AddComponent<MaskController>();
        obj("spinner", obj("maskPanel", mask));
        button("CloseMask", mask, maskController.CloseMask);
        button("OpenMask", s.menuPanel, maskController.OpenMask);
    }

    // Loads the scene into the engine and runs its first frame.
    public static void start()
    {
        Engine.LoadScene(build);
        wait(1);
    }

    // Shown when it and its parents are active and no canvas above it is switched off.
    static bool visible(GameObject o)
    {
        for (Transform t = o.transform; t != null; t = t.parent)
        {
            Canvas canvas = t.GetComponent<Canvas>();
            if (!t.gameObject.activeSelf || (canvas != null && !canvas.enabled))
            {
                return false;
            }
        }
        return true;
    }

    // The shown object of that name, or the child at that path below it ("buyWithCurrency/Button").
    public static Transform find(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        return Engine.objects.Where(o => o.name == parts[0] && visible(o))
            .Select(o => parts.Length > 1 ? o.transform.Find(parts[1]) : o.transform).FirstOrDefault(t => t != null);
    }

    // Presses the enabled button on the shown object of that name or path.
    public static void click(string path)
    {
        Transform target = find(path);
        Button b = target == null ? null : target.GetComponent<Button>();
        if (b == null || !b.enabled || !visible(target.gameObject))
        {
            Console.WriteLine("no button to press: " + path);
            return;
        }
        try
        {
            b.onClick.Invoke();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    public static void type(string text)
    {
        GameObject field = GameObject.Find("nameField");
        if (field == null)
        {
            Console.WriteLine("no name field shown");
            return;
        }
        field.GetComponent<InputField>().text = text;
    }

    public static void tilt(float x)
    {
        Input.acceleration = new Vector3(x, 0, 0);
    }

    public static void wait(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.RunFrame();
        }
    }

    // Each shown panel of the interface, button and text, by object name.
    public static string show()
    {
        List<string> lines = new List<string>();
        foreach (GameObject o in Engine.objects.Where(visible))
        {
            Text label = o.GetComponent<Text>();
            Button b = o.GetComponent<Button>();
            if (label != null)
            {
                lines.Add(o.name + ": " + label.text);
            }
            else if (b != null)
            {
                lines.Add(o.name + (b.enabled ? " (button)" : " (button, off)"));
            }
            else if (o.transform.parent != null && o.transform.parent.name == "Canvas")
            {
                lines.Add("[" + o.name + "]");
            }
        }
        return string.Join(Environment.NewLine, lines);
    }
}
