/*
 * Runs a one-scene balance-walking game. It has a main menu, a character selection view reached by
 * a camera move, a run in which a figure walks forward on a rope while device tilt, wind and birds
 * push it over, and an end screen that counts up the results. Update runs the frame-counted camera
 * and light moves, the splash timeout and the compass swing, while FixedUpdate moves the figure
 * and camera, applies torques and tests for a fall. The flags cameraLerpIn, cameraLerpOut,
 * cameraLerpOutGame, gamePlay and gameEnded choose which branches run, and the button handlers
 * wired in Start set them: playButton starts the move to selection, startGame moves back and calls
 * gameStart when the move ends, and characterFall ends a run. Currency, high score, unlocked
 * characters, audio choices and seen tutorials persist in PlayerPrefs, and the character list must
 * be filled through addCharacter and loadCharacterArray before Start reaches loadCharacter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace theWalk
{
    /// <summary>
    /// Start reads a langSetup component from this same object for every localized string, so both
    /// must sit on one object.
    /// </summary>
    public class theSceneScripts : MonoBehaviour
    {
        //button and other object declarations
        public Button restoreButton;
        /// <summary>
        /// Character selection menu; shown when the camera move in finishes, and hidden again by
        /// startGame.
        /// </summary>
        public GameObject playMenu;
        public GameObject mainMenu; //game object that is a parent for all the main menu objects
        public GameObject inGame; //game object that is a parent to all the in-game objects
        public GameObject endGame; //game object that is a parent to all the end of game menu objects
        public Light sceneLight; //a directional light that illuminates the whole scene
        public Light spotLight; //a spotlight that illuminates just the character
        public Text highScoreMain;

        //camera lerp information
        private float timerCameraLerp;
        /// <summary>
        /// The three lerp flags are tested in an else-if chain in Update, so only the first one set
        /// runs. timerCameraLerp is shared by all three and goes back to 0 when each finishes.
        /// </summary>
        private bool cameraLerpIn;
        private bool cameraLerpOut;
        private bool cameraLerpOutGame;
        /// <summary>
        /// Start takes the start pair from the camera's pose, which serves as the menu view; the
        /// end pair is a fixed selection view. Each move lerps between these two pairs in one
        /// direction or the other.
        /// </summary>
        private Vector3 cameraStartPos;
        private Vector3 cameraEndPos;
        private Vector3 cameraStartRot;
        private Vector3 cameraEndRot;

        //character declarations
        private int noOfChar; //number of character prefabs in this game
        /// <summary>
        /// Entries are cast to character. Character id n lives at index n - 1, and noOfChar counts
        /// how many have been added.
        /// </summary>
        private ArrayList // this arraylist stores the scripts on each character prefab
            characters;
        /// <summary>
        /// Index i holds the object named "char" + (i + 1) + "Player"; loadCharacter keeps only the
        /// selected one active.
        /// </summary>
        public GameObject[] scenesCharacters; // this stores the in-game game objects to disable and 
                                              // enable them when lenght/character changes
        public GameObject player; //this is a parent gameobject for the balance figure
        public GameObject char1; //this is a game object of balance figure 
        private Rigidbody playerBody; //balance figure RigidBody
        public Transform balanceStick; //transform of the rope object in the game
        private int characterSelected; //id of the current selected character, 1 by deafult
        private GameObject charInScene; //currently loaded character game object
        public GameObject changeCharacterRight; //game object used for selecting the next balance figure
        public GameObject changeCharacterLeft; //game object used for selecting the previoud balance figure
        public GameObject buyCharCurrency; //game object used for buying new balance figure
        public GameObject backToMainMenuButton; //game object used for going back to the main menu
        public GameObject startGameButton;     //game object used to confirm current balance figure and proceed to game
        public GameObject buyCheckMenu;
        public GameObject buyWithCurrency;
        public GameObject buyFromMarket;
        public Text currencyTxt;

        public bool cloudsRotate; //this bool defines whether this is the first scene running or not
        public GameObject clouds; //this is a parent gameobject for all clouds
        public GameObject characterName; //this is the information text about the balance figure
        public GameObject characterInfo; //this is the information text about the balance figure

        private float charWalkSpeed; //multiplier for running speed, 1 by default
        /// <summary>
        /// Divides the wind torque in FixedUpdate, so a heavier figure is pushed less; selectChar
        /// copies it from the chosen character.
        /// </summary>
        private float charWeight;
        private float charMultiplier; //multiplier for the number of earned tokens, 1 by default
        private float charThreshold; //max number of degrees the balance figure can rotate

        public GameObject restartButton; //this stores the restart button in order to disable it while the anmation is active at the end of he game

        /// <summary>
        /// gameStart sets gamePlay and clears gameEnded, and characterFall does the reverse;
        /// FixedUpdate runs the run branch or the sinking and count-up branch by these two.
        /// </summary>
        public bool gamePlay; // boolean for the state of the game
        public bool gameEnded; // boolean for the state of the game
        /// <summary>
        /// Set by compassRefresh and cleared by Update once the needle finishes turning; Update
        /// only turns the needle while gamePlay is also set.
        /// </summary>
        public bool windChange; // boolean for the state of the game

        public float windTimer; // counter for changing the wind direction
        public float timeToNextWind; // wind direction update period
        public float compassTimer; // counter for the rotation of the compass
        public float birdTimer; // counter for timing the bird generation
        public float timeToNextBird; // bird generation period
        public float birdStayTimer; // counter for time the bird is on the rope
        public float birdStayTime; // time the bird is on the rope

        private float windDirection; // wind direction as a number affecting the rotation of the scene
        private float windStrength; // wind strengt affecting the rotation of the balance figure
        /// <summary>
        /// In the code this is only a sign, set in windGenerator: 1 for wind directions 1 to 3 and
        /// -1 for 4 to 6. It multiplies the wind torque.
        /// </summary>
        private int defaultWindDir; // movement caused by wind of 10% of the total movement i.e. the wind can be unfavourable and the balance figure can turn away
        /// <summary>
        /// Target z angle of the compass in degrees, computed by compassRefresh from windDirection.
        /// </summary>
        private int windAngle; // wind angle definition affecting the compass

        private Vector3 playerStartPos; //starting position of the balance figure for each game
        private Vector3 playerStartRot; // starting rotation of the balance figure for each game
        /// <summary>
        /// Needle angle at the moment a new turn starts; Update lerps from here toward windAngle.
        /// </summary>
        private Vector3 compassOld; //previous wind angle

        /// <summary>
        /// Stick pose relative to its parent, read in Start. stickRePosition puts it back after
        /// characterFall has unparented the stick.
        /// </summary>
        private Vector3 balanceStickLocalPos;
        public Transform windCompass;
        public Text windStr;
        public Text highScoreGame;

        public GameObject birds; //parent object for birds animation game object
        public GameObject bird; //bird animation game object
        public GameObject rope; //balance stick object
        public GameObject birdsPrefab;
        public GameObject birdPrefab;
        /// <summary>
        /// These say whether the flock, or the single bird on the rope, takes part in the physics
        /// step; birdGenerator sets them and characterFall clears them.
        /// </summary>
        private bool birdsActive;
        private bool birdActive;

        public Button pauseButton;
        public Button resumeButton;
        public GameObject pauseScreen;
        
        public GameObject tutorialPanel;

        /// <summary>
        /// Distance for this run, worked out from the player's z each fixed step, and the basis of
        /// score and currency.
        /// </summary>
        private float metersWalked;
        private float timePassed;
        public Text metersWalkedText;
        public Text timePassedText;
        public Text currencyText;

        private float metersWalkedMultiplier;
        /// <summary>
        /// End-screen counters. Each goes up by one per fixed step until it reaches the value it
        /// stands for, so the figures on the end screen count up.
        /// </summary>
        private int meterWriter;
        private int timeWriter;
        private int currencyTimer;
        /// <summary>
        /// Stops the currency award after a fall from being paid more than once; gameStart clears
        /// it.
        /// </summary>
        private bool currencyCalculated;


        //time information
        private float minTimeWind;
        private float maxTimeWind;
        /// <summary>
        /// Delay before the first gust of a run; characterFall puts the interval back to this.
        /// </summary>
        private float windlessTime;
        private float minTimeBird;
        private float maxTimeBird;
        /// <summary>
        /// Delay before the first bird of a run; characterFall puts the interval back to this.
        /// </summary>
        private float birdlessTime;
        private float minBirdStay;
        private float maxBirdStay;
        /// <summary>
        /// In-game HUD group; hidden while paused and after a fall, shown again by resumeGame and
        /// gameStart.
        /// </summary>
        public GameObject activeInGameScene;

        private Lang lang;
        private bool isMusicActive;
        private bool isSoundActive;
        public GameObject musicOnText;
        public GameObject musicOffText;
        public GameObject soundOnText;
        public GameObject soundOffText;

        public GameObject menuPanel; //main menu buttons panel game object
        public GameObject settingsPanel; //settings menu panel game object

        public Transform cameraPos;
        /// <summary>
        /// World position of cameraPos at Start. gameStart restores it because FixedUpdate pushes
        /// cameraPos forward along z on every step of a run.
        /// </summary>
        private Vector3 cameraStartPosition;

        public GameObject highscorePanel;
        public GameObject nameSubmitPanel;
        public HighScoreManager highScoreManager;
        public InputField nameField;
        
        public SoundManager SM;
        public MusicManager MM;

        public OtherSounds windSound;
        public OtherSounds noiseSound;

        public shopManager purchaser;

        public GameObject LibraSplash;
        /// <summary>
        /// Scaled seconds since the scene loaded; the splash hides once this reaches 3.
        /// </summary>
        private float splashTimer;
        public bool isMarketAvailable;

        /// <summary>
        /// Static, so it survives the scene reload done by backToMenu; once the splash has closed,
        /// later loads hide it at once.
        /// </summary>
        public static bool splashFlag = false;

        public Text enterNameText;
        public Text submitText;
        public Text musicStatic;
        public Text soundStatic;
        public Text musicOnBack;
        public Text musicOn;
        public Text musicOffBack;
        public Text musicOff;
        public Text soundOnBack;
        public Text soundOn;
        public Text soundOffBack;
        public Text soundOff;
        public Text settingsStatic;
        public Text highscoreStatic;
        public Text youScoreStatic;
        public Text pauseStatic;
        public Text resumeButtonTxt;
        public Text restartButtonTxt;
        public Text restartButtonTxtGameOver;
        public Text gameoverStatic;
        public Text timeStatic;
        public Text meterStatic;
        public Text cashStatic;
        public Text restorePurchaseTxt;

        /// <summary>
        /// Runs before Start. It hands this script to the StoreManager object's shopManager through
        /// SetScript and, when that object exists, wires the restore button to RestorePurchases.
        /// The listener looks the object up again each time it is clicked.
        /// </summary>
        private void Awake()
        {
            if (GameObject.Find("StoreManager"))
            {
                Debug.Log("Set Restore");
                restoreButton.onClick.AddListener(() =>
                    GameObject.Find("StoreManager").GetComponent<shopManager>().RestorePurchases());
            }

            purchaser = GameObject.Find("StoreManager").GetComponent<shopManager>();
            purchaser.SetScript(this);
        }

        // Use this for initialization
        void Start()
        {
            // The market purchase path in buyChar is offered only when the store reports it is
            // ready at this point.
            if (GameObject.Find("StoreManager").GetComponent<shopManager>().IsInitialized())
            {
                isMarketAvailable = true;
            }



            // After the first splash of this app run, a reloaded scene skips it.
            if (splashFlag)
            {
                LibraSplash.SetActive(false);
            }

            // When the name key is absent the lookup returns a marker value. Any other value means
            // a name was submitted before, so the name panel is skipped and the main menu shown.
            var playerName = PlayerPrefs.GetString("name", "sentinelName");
            if (!(playerName.Equals("sentinelName")))
            {
                nameSubmitPanel.SetActive(false);
                mainMenu.SetActive(true);
            }

            // Both audio choices default to 1, meaning on, and the on/off labels below are set to
            // match the saved values.
            isMusicActive = PlayerPrefs.GetInt("isMusicOn", 1) == 1;
            isSoundActive = PlayerPrefs.GetInt("isSoundOn", 1) == 1;

            if (isSoundActive)
            {
                soundOnText.SetActive(true);
                soundOffText.SetActive(false);
            }
            else
            {
                soundOnText.SetActive(false);
                soundOffText.SetActive(true);
            }
            if (isMusicActive)
            {
                musicOnText.SetActive(true);
                musicOffText.SetActive(false);
            }
            else
            {
                musicOnText.SetActive(false);
                musicOffText.SetActive(true);
            }

            // Localized strings come from the langSetup component on this object. lang has to be
            // set before the labels below and before showTutorial or buyChar run.
            lang = transform.GetComponent<langSetup>().LMan;
            buyCharCurrency.transform.GetChild(0).GetComponent<Text>().text = lang.getString("buy");
            buyWithCurrency.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = lang.getString("buy");

            submitText.text = lang.getString("submitName");
            enterNameText.text = lang.getString("enterName");
            settingsStatic.text = lang.getString("settings");
            highscoreStatic.text = lang.getString("highscore");
            youScoreStatic.text = lang.getString("you");
            pauseStatic.text = lang.getString("pause");
            resumeButtonTxt.text = lang.getString("resume");
            restartButtonTxt.text = lang.getString("restart");
            gameoverStatic.text = lang.getString("gameover");
            timeStatic.text = lang.getString("time");
            meterStatic.text = lang.getString("meter");
            cashStatic.text = lang.getString("cash");
            restorePurchaseTxt.text = lang.getString("restore");

            musicStatic.text = lang.getString("music");
            soundStatic.text = lang.getString("sound");
            musicOnBack.text = lang.getString("on");
            musicOn.text = lang.getString("on");
            musicOffBack.text = lang.getString("off");
            musicOff.text = lang.getString("off");
            soundOnBack.text = lang.getString("on");
            soundOn.text = lang.getString("on");
            soundOffBack.text = lang.getString("off");
            soundOff.text = lang.getString("off");

            restartButtonTxtGameOver.text = lang.getString("restart");
            // Saved selection, defaulting to character 1; it is used everywhere as a one-based id,
            // so index = id - 1.
            characterSelected = PlayerPrefs.GetInt("characterSelected",1);


            sceneLight.intensity = 0.7f;
            spotLight.intensity = 0.0f;
            highScoreMain.text = PlayerPrefs.GetInt("highScore", 0).ToString();

            // Captured before any run moves cameraPos, so that gameStart can put it back.
            cameraStartPosition = cameraPos.position;

            // The stick and player start poses are read once here, before any run, so that
            // gameStart, backToPlayMenu and stickRePosition can restore them.
            balanceStickLocalPos = balanceStick.transform.localPosition;
            playerBody = player.GetComponent<Rigidbody>();
            playerStartPos = player.transform.position;
            playerStartRot = player.transform.localEulerAngles;

            // Animated character object for the saved id; the walk, fall and restart Animator
            // flags are set on it.
            charInScene = GameObject.Find("char" + characterSelected + "Player");


            highScoreGame.text = "0";


            pauseButton.onClick.AddListener(() =>
            {
                pauseGame();
            });
            resumeButton.onClick.AddListener(() =>
            {
                resumeGame();
            });
            tutorialPanel.GetComponent<Button>().onClick.AddListener(() =>
            {
                closeTutorial();
            });
            // Timing rules in fixed-step seconds: the first gust comes after 3, then one every 2
            // to 4; the first bird comes after 5, then one every 20 to 30; and a bird on the rope
            // stays 1 to 4.
            metersWalkedMultiplier = 1;
            minTimeWind = 2.0f;
            maxTimeWind = 4.0f;
            windlessTime = 3.0f;
            timeToNextWind = windlessTime;
            windDirection = 1;
            // Starting point of the needle's first turn.
            compassOld = windCompass.localEulerAngles;
            minTimeBird = 20.0f;
            maxTimeBird = 30.0f;
            birdlessTime = 5.0f;
            timeToNextBird = birdlessTime;
            minBirdStay = 1.0f;
            maxBirdStay = 4.0f;

            // Looked up by name, so the scene object called "rope" replaces whatever was assigned
            // in the inspector.
            rope = GameObject.Find("rope");




            // Each of these listeners is added once, here. The confirm buttons inside
            // buyWithCurrency and buyFromMarket are cleared and rewired on every buyChar instead.
            changeCharacterLeft.GetComponent<Button>().onClick.AddListener(() =>
            {
                changeCharLeft();
            });

            changeCharacterRight.GetComponent<Button>().onClick.AddListener(() =>
            {
                changeCharRight();
            });

            buyCharCurrency.GetComponent<Button>().onClick.AddListener(() =>
            {
                buyChar();
            });

            startGameButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                startGame();
            });

            backToMainMenuButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                backToMenu();
            });
            
            buyCheckMenu.GetComponent<Button>().onClick.AddListener(() => 
            {
                closeBuyCheck();
            });

            restartButton.GetComponent<Button>().onClick.AddListener(() =>
           {
               restartGame();
           });




            // The menu pose is wherever the camera sits at Start; the selection pose is a fixed
            // position facing backwards (180 degrees on y).
            cameraStartPos = Camera.main.transform.position;
            cameraEndPos = new Vector3(0, -9.62f, 1.6f);
            cameraStartRot = Camera.main.transform.localEulerAngles;
            cameraEndRot = new Vector3(0, 180, 0);

            // Needs characters and scenesCharacters already filled. It shows the saved character
            // and, when that character is unlocked, copies its stats.
            loadCharacter(characterSelected);


        }


        // Update is called once per frame
        void Update()
        {
            //splash screen
            if (splashTimer < 3.0f)
            {
                // Uses scaled time, so a zero timeScale holds the splash.
                splashTimer += Time.deltaTime;

                if (splashTimer >= 3.0f)
                {
                    LibraSplash.SetActive(false);
                    splashFlag = true;
                }
            }

            //clouds rotation
            if (cloudsRotate)
            {
                // Turns 0.1 degree per rendered frame, so the speed of the clouds follows the
                // frame rate.
                clouds.transform.localEulerAngles = new Vector3(clouds.transform.localEulerAngles.x, clouds.transform.localEulerAngles.y - 0.1f, clouds.transform.localEulerAngles.z);
            }

            // camera and light lerp methods

            if (cameraLerpIn)
            {
                // The timer grows by 0.02 per rendered frame, not per second, so the move takes
                // about 50 frames at any frame rate. The same timer cross-fades the lights: the
                // spotlight rises from 0 toward 1 while the scene light falls.
                Camera.main.transform.localPosition = Vector3.Lerp(cameraStartPos, cameraEndPos, timerCameraLerp);
                Camera.main.transform.localEulerAngles = Vector3.Lerp(cameraStartRot, cameraEndRot, timerCameraLerp);
                spotLight.intensity = timerCameraLerp;
                sceneLight.intensity = 1 - timerCameraLerp;

                timerCameraLerp += 0.02f;
                if (timerCameraLerp > 1)
                {
                    cloudsRotate = true;
                    cameraLerpIn = false;
                    playMenu.SetActive(true);
                    // Snaps to the exact end pose, because the last step can overshoot 1; the
                    // lights then settle at 0.7 and 0.
                    Camera.main.transform.localEulerAngles = cameraEndRot;
                    Camera.main.transform.localPosition = cameraEndPos;
                    timerCameraLerp = 0;

                    spotLight.intensity = 0.7f;
                    sceneLight.intensity = 0.0f;

                    currencyTxt.text = PlayerPrefs.GetInt("currency",0).ToString();

                    // A locked selected character sits under a dim 0.2 spotlight, the same as in
                    // the locked branch of loadCharacter.
                    if (!((character)characters[characterSelected-1]).getUnlocked())
                    {
                        spotLight.intensity = 0.2f;
                    }


                }
            }
            else if (cameraLerpOut)
            {
                // The same 0.02-per-frame move in reverse, back to the menu pose, with the scene
                // light coming up as the spotlight fades.
                Camera.main.transform.localPosition = Vector3.Lerp(cameraEndPos, cameraStartPos, timerCameraLerp);
                Camera.main.transform.localEulerAngles = Vector3.Lerp(cameraEndRot, cameraStartRot, timerCameraLerp);

                sceneLight.intensity = timerCameraLerp;
                spotLight.intensity = 1 - timerCameraLerp;


                timerCameraLerp += 0.02f;
                if (timerCameraLerp > 1)
                {
                    cloudsRotate = false;
                    cameraLerpOut = false;
                    mainMenu.SetActive(true);
                    Camera.main.transform.localEulerAngles = cameraStartRot;
                    Camera.main.transform.localPosition = cameraStartPos;
                    timerCameraLerp = 0;
                    sceneLight.intensity = 0.7f;
                    spotLight.intensity = 0.0f;
                    // Refreshes the menu high score, which characterFall may have raised.
                    highScoreMain.text = PlayerPrefs.GetInt("highScore").ToString();

                }
            }
            else if (cameraLerpOutGame)
            {
                //from character selection menu to running game anim
                Camera.main.transform.localPosition = Vector3.Lerp(cameraEndPos, cameraStartPos, timerCameraLerp);
                // The same camera and light move as the return to the menu, but when it ends it
                // starts a run instead of showing the main menu.
                Camera.main.transform.localEulerAngles = Vector3.Lerp(cameraEndRot, cameraStartRot, timerCameraLerp);

                sceneLight.intensity = timerCameraLerp;
                spotLight.intensity = 1 - timerCameraLerp;


                timerCameraLerp += 0.02f;
                if (timerCameraLerp > 1)
                {
                    cloudsRotate = false;
                    cameraLerpOutGame = false;
                    timerCameraLerp = 0;

                    gameStart();
                }
            }

            //wind compass rotation
            if (gamePlay && windChange)
            {
                // Grows by 0.03 per rendered frame, so a turn takes about 34 frames. For example,
                // a turn from 0 toward a windAngle of 90 reaches about 45 when the timer is near
                // 0.5.
                compassTimer += 0.03f;

                windCompass.localEulerAngles = Vector3.Lerp(compassOld, new Vector3(0, 0, windAngle), compassTimer);

                if (compassTimer >= 1)
                {
                    compassTimer = 0;
                    windCompass.localEulerAngles = new Vector3(0, 0, windAngle);
                    windChange = false;
                }
            }

        }


        //physics method
        void FixedUpdate()
        {
            // Each fixed step moves the figure, cameraPos and the camera forward by charWalkSpeed
            // * 0.05 on z; at speed 1 and the default 0.02 s step that is 2.5 units a second.
            // FixedUpdate stops while Time.timeScale is 0, so pauses and tutorials freeze the run.
            if (gamePlay)
            {
                //character movement
                player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z + charWalkSpeed * 0.05f);
                Camera.main.transform.position = new Vector3(cameraPos.position.x, cameraPos.position.y, cameraPos.position.z + charWalkSpeed * 0.05f);
                
                cameraPos.position = new Vector3(cameraPos.position.x, cameraPos.position.y, cameraPos.position.z + charWalkSpeed * 0.05f);


                // Distance is the player's z plus 10, so a start at z = -10 reads as 0; the HUD
                // shows the whole-number part.
                metersWalked = (player.transform.position.z + 10);
                highScoreGame.text = ((int)metersWalked).ToString();


                // Read inside FixedUpdate, Time.deltaTime gives the fixed step, so this adds up
                // the seconds of the run.
                timePassed += Time.deltaTime;


                // Device tilt turns the figure the other way from the sideways acceleration. For
                // example, x = 0.5 with a 0.02 s smooth delta gives a torque size of 1.
                playerBody.AddTorque(transform.forward * (-Input.acceleration.x) * Time.smoothDeltaTime * 100f);

                // Gust torque is windStrength / (charWeight * 1000), signed by defaultWindDir. For
                // example, strength 300 and weight 2 give 0.15; it is 0 from gameStart until the
                // first gust.
                playerBody.AddTorque(defaultWindDir * player.transform.forward * windStrength / (charWeight * 1000));

                // On the first step of the very first run, this pauses the game and shows the
                // rotate hint; later calls find the key set and do nothing.
                showTutorial("firstRotate");


                // When the gust timer passes the current interval, it restarts at 0 with a new
                // random interval, and a new gust is drawn.
                windTimer += Time.fixedDeltaTime;

                if (windTimer > timeToNextWind)
                {
                    windTimer = 0;
                    timeToNextWind = timeCalculater(minTimeWind, maxTimeWind);
                    windGenerator();
                }

                birdTimer += Time.fixedDeltaTime;

                // Same scheme for birds: after the interval passes, the timer resets, a 20 to 30 s
                // interval is drawn and a bird is generated.
                if (birdTimer > timeToNextBird)
                {
                    birdTimer = 0;
                    timeToNextBird = timeCalculater(minTimeBird, maxTimeBird);
                    birdGenerator();
                }

                if (birdsActive)
                {
                    // The flock advances 0.2 * charWalkSpeed per step, four times the figure's
                    // speed. While its z lies from the player's z to 2 units ahead, it pushes with
                    // a 0.7 torque whose sign depends on which side of the player it is.
                    Vector3 tempBird = birds.transform.position;
                    birds.transform.position = new Vector3(tempBird.x, tempBird.y, tempBird.z + 0.2f * charWalkSpeed);
                    int direction = -1;

                    if (tempBird.x > player.transform.position.x)
                    {
                        direction = 1;
                    }

                    if (tempBird.z >= player.transform.position.z)
                    {
                        if (tempBird.z <= player.transform.position.z + 2)
                        {
                            showTutorial("firstBirds");
                            playerBody.AddTorque(direction * player.transform.forward * 700 / 1000);
                        }
                    }
                }

                if (birdActive)
                {
                    // The bird moves in its parent's local space. It advances until its z reaches
                    // 0.21 short of the stick, then sits there pushing with a 0.2 torque signed
                    // opposite to dir. Once birdStayTime has passed, it sets the fly trigger
                    // unless the Animator is already in the named state, and moves on at 0.2 *
                    // speed per step.
                    Vector3 tempBird = bird.transform.localPosition;
                    int dir = -1;

                    if (tempBird.x > player.transform.position.x)
                    {
                        dir = 1;
                    }

                    if (tempBird.z <= balanceStick.transform.localPosition.z - .21)
                    {
                        bird.transform.localPosition = new Vector3(3 * dir, 0.73f, tempBird.z + 0.2f * charWalkSpeed);
                    }
                    else
                    {
                        birdStayTimer += Time.fixedDeltaTime;

                        if (birdStayTimer > birdStayTime)
                        {
                            if (!bird.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("martiucus"))
                            {
                                bird.GetComponent<Animator>().SetTrigger("fly");
                            }

                            bird.transform.localPosition = new Vector3(tempBird.x, tempBird.y, tempBird.z + 0.2f * charWalkSpeed);
                        }else
                        {
                            showTutorial("firstBird");
                            playerBody.AddTorque((-dir) * player.transform.forward * 200f / 1000);
                        }
                    }

                }

                
                //character rotation and check
                if (player.transform.eulerAngles.z > charThreshold)
                {
                    if (player.transform.eulerAngles.z < 360 - charThreshold)
                    {
                        characterFall();
                    }
                }



            }
            else if (gameEnded)
            {
                // After a fall, the figure and the detached stick sink by 0.1 per fixed step for
                // as long as gameEnded stays set.
                playerBody.transform.position = new Vector3(player.transform.position.x, player.transform.position.y - 0.1f, player.transform.position.z);
                balanceStick.transform.position = new Vector3(balanceStick.transform.position.x, balanceStick.transform.position.y - 0.1f, balanceStick.transform.position.z);
               
                

                int tokens = PlayerPrefs.GetInt("currency", 0);
                int tokensEarned = 0;
                if (!(currencyCalculated))
                {
                    // Paid once per run: meters times the character's multiplier, truncated. For
                    // example, 123.7 m at 1.5 pays 185, and 185 is then added to the saved
                    // currency.
                    tokensEarned = (int)(metersWalked * charMultiplier);
                    tokens += tokensEarned;

                    PlayerPrefs.SetInt("currency", tokens);
                    currencyCalculated = true;
                }
                else
                {
                    // On later steps the end screen counts up: first the meters, one per step,
                    // then a time phase that lasts about as many steps as whole seconds played,
                    // then the currency figure. For example, 57.3 m takes 58 steps before the time
                    // phase starts.
                    if (meterWriter < metersWalked)
                    {
                        metersWalkedText.text = (meterWriter).ToString();
                        meterWriter++;
                    }else if (timeWriter < timePassed)
                    {
                        timePassedText.text = ((int)timePassed).ToString();

                        timeWriter++;
                    }
                    else
                    {
                        currencyText.text = ((int)(metersWalked * charMultiplier)).ToString();
                    }
                }
            }
        }

        //this is a method for calculating the range of time differences
        public float timeCalculater(float minTime, float maxTime)
        {
            // The float overload of Random.Range, so the result can equal either bound.
            return Random.Range(minTime, maxTime);
        }


        //method for generating the bird onto the rope or birds on the wind, selected at random
        private void birdGenerator()
        {

            // Clears any fly trigger left over from the last bird, so the new bird does not take
            // off at once, and resets the time it has spent on the rope.
            bird.GetComponent<Animator>().ResetTrigger("fly");

            birdsActive = false;
            birdStayTimer = 0;

            int birdType = Random.Range(2, 4);    //returns 2 or 3

            if (birdType < 2)
            {
                Vector3 tempBirds = player.transform.position;

                if (birdType == 0)
                {

                    birds.transform.position = new Vector3(tempBirds.x - 5, -8.053f, player.transform.position.z - 10);
                }
                else
                {
                    birds.transform.position = new Vector3(tempBirds.x + 5, -8.053f, player.transform.position.z - 10);
                }

                birdsActive = true;

                SM.PlaySound(7);


            }
            else
            {
                // Draws how long this bird stays, then places it 0.2 to the left or right of the
                // stick's x, 10 units behind the player.
                birdStayTime = timeCalculater(minBirdStay, maxBirdStay);
                Vector3 tempBirds = balanceStick.transform.localPosition;
                if (birdType == 2)
                {
                    bird.transform.position = new Vector3(tempBirds.x - 0.2f, -9, player.transform.position.z - 10);
                }
                else
                {
                    bird.transform.position = new Vector3(tempBirds.x + 0.2f, -9, player.transform.position.z - 10);
                }
                // Parenting to the stick's parent makes the bird move with the figure; the
                // rotation is zeroed after parenting, so it is upright relative to that parent.
                bird.transform.SetParent(balanceStick.parent);
                bird.transform.localEulerAngles = new Vector3(0, 0, 0);
                bird.GetComponent<Animator>().SetTrigger("land");
                Debug.Log("should");
                birdActive = true;
                SM.PlaySound(6);
            }
        }

        //method for generating the wind
        void windGenerator()
        {
            // The int overload of Random.Range excludes its upper bound: direction is 1 to 6 and
            // strength is 100, 200 or 300. Directions 1 to 3 push one way and 4 to 6 the other.
            windDirection = Random.Range(1, 7); // returns 1, 2, 3, 4, 5, 6
            windStrength = Random.Range(1, 4) * 100; // returns 1-3, 100 to 300

            if (windDirection > 3) defaultWindDir = -1; else defaultWindDir = 1;
            compassRefresh();
            windSound.PlaySound(0);
            showTutorial("firstWind");
            
        }

        //this is a method for rotating the compass easily on the update method
        public void compassRefresh()
        {
            // Directions 1 to 3 give 45, 90 and 135. Directions 4 to 6 give (7 - d) * -45, so 4
            // gives -135, 5 gives -90 and 6 gives -45. The direction 0 set by gameStart gives 0.
            if (windDirection <= 3)
            {
                //north, north east, north west respetively 
                windAngle = ((int)windDirection * 45);
            }
            else
            {
                // west, south west, south east respectively
                windAngle = ((int)(7.0f - windDirection) * -45); // -45 is for changing -1,-2,-3 to 1,2,3
            }


            // Shows strength in hundreds, so 300 reads as "3" and 0 reads as "0".
            windStr.text = (windStrength / 100.0f).ToString();

            // Records where the needle is now and starts a new turn, which Update then animates.
            compassOld = windCompass.localEulerAngles;
            windChange = true;

        }

        //this method is called when the character falls off, and handles all the calls for disabling parts inc esture of to start an end of game screen
        public void characterFall()
        {
            // Plays the fall sound of the selected character, at index id - 1. Sound 5 below marks
            // a new high score.
            SM.PlaySound(characterSelected - 1);

            // The rope, birds and stick are detached so they no longer follow the figure. The
            // gameEnded branch of FixedUpdate moves the figure and stick down itself.
            rope.transform.SetParent(null);

            startFallAnim(true);

            if (bird != null)
            {
                bird.transform.SetParent(null);
            }
            if (birds != null)
            {
                birds.transform.SetParent(null);
            }


            // The next run starts with the quiet intervals before its first gust and bird.
            timeToNextBird = birdlessTime;
            timeToNextWind = windlessTime;
            balanceStick.SetParent(null);
            gamePlay = false;
            gameEnded = true;
            windCompass.localEulerAngles = new Vector3(0, 0, 0);
            windStr.text = "0";
            windStrength = 0;
            birdsActive = false;
            birdActive = false;
            int tempScore = (int)metersWalked;

            // The stored high score defaults to 0, so any positive first score is saved and posted
            // to the high score manager.
            if (tempScore > PlayerPrefs.GetInt("highScore"))
            {
                PlayerPrefs.SetInt("highScore", tempScore);
                SM.PlaySound(5);
                highScoreManager.PostScore(tempScore);
            }


            endGame.SetActive(true);
            activeInGameScene.SetActive(false);
        }

        //this is a method which sets all the params for the start of the new game
        public void gameStart()
        {
            // Resets everything a run changes. The order matters: the character is restarted
            // before the walk animation is set, and Time.timeScale goes back to 1 so that
            // FixedUpdate runs again after a pause or tutorial.
            rope.transform.position = new Vector3(0.0f, -10.68f, 700f);

            // Deactivates and reactivates the selected character object, so it starts again from
            // its enabled state.
            reloadChar();

            inGame.SetActive(true);

            // Clears any spin left over from the fall before the pose is reset.
            playerBody.angularVelocity = Vector3.zero;

            gamePlay = true;
            gameEnded = false;
            currencyCalculated = false;
            player.transform.position = playerStartPos;
            player.transform.localEulerAngles = playerStartRot;

            Camera.main.transform.localPosition = cameraStartPos;
            Camera.main.transform.localEulerAngles = cameraStartRot;

            sceneLight.intensity = 0.7f;
            spotLight.intensity = 0.0f;

            stickRePosition();

            startWalkAnim(true);

            activeInGameScene.SetActive(true);

            Time.timeScale = 1.0f;

            // Parks both bird objects far from the rope until the next bird is generated.
            bird.transform.position = new Vector3(100, 100, -100);
            birds.transform.position = new Vector3(100, 100, -100);
            metersWalked = 0;
            timePassed = 0;
            meterWriter = 0;
            timeWriter = 0;

            windStrength = 0;
            // Direction 0 gives compassRefresh an angle of 0 and a strength text of "0", so the
            // needle turns back to the start.
            windDirection = 0;
            compassRefresh();
            cameraPos.position = cameraStartPosition;





        }


        /// <summary>
        /// Each key is a PlayerPrefs flag that defaults to 0, so each hint shows once. Showing it
        /// sets timeScale to 0, which freezes FixedUpdate until a tap on the panel calls
        /// closeTutorial.
        /// </summary>
        public void showTutorial(string text)
        {
            if (PlayerPrefs.GetInt(text) == 0)
            {

                Time.timeScale = 0.0f;
                tutorialPanel.SetActive(true);
                tutorialPanel.transform.FindChild("tutorialText").GetComponent<Text>().text = lang.getString(text);
                PlayerPrefs.SetInt(text,1);
            }

        }

        public void closeTutorial()
        {
            tutorialPanel.SetActive(false);
            Time.timeScale = 1.0f;
        }

        /// <summary>
        /// Deactivating and reactivating restarts the object; only the selected character is
        /// touched.
        /// </summary>
        public void reloadChar()
        {
            scenesCharacters[characterSelected - 1].SetActive(false);
            scenesCharacters[characterSelected - 1].SetActive(true);
        }

        /// <summary>
        /// These three set Animator bools on the character found for the current selection;
        /// selectChar keeps charInScene in step with that selection.
        /// </summary>
        public void startWalkAnim(bool trans)
        {
            charInScene.GetComponent<Animator>().SetBool("walk", trans);
        }

        public void startFallAnim(bool trans)
        {
            charInScene.GetComponent<Animator>().SetBool("fall", trans);
        }

        public void restartAnim(bool trans)
        {
            charInScene.GetComponent<Animator>().SetBool("restart", trans);
        }


        // main menu buttons
        public void playButton()
        {
            // Hides the menu and starts the camera move to the selection view; Update shows
            // playMenu when the move ends.
            mainMenu.SetActive(false);
            cameraLerpIn = true;
        }

        public void OpenSettings()
        {
            menuPanel.SetActive(false);
            settingsPanel.SetActive(true);
        }
        public void CloseSettings()
        {
            settingsPanel.SetActive(false);
            menuPanel.SetActive(true);
        }

        public void OpenHighScores()
        {
            // Scores are refreshed before the panel appears.
            highScoreManager.UpdateScores();
            menuPanel.SetActive(false);
            highscorePanel.SetActive(true);
        }

        public void CloseHighScores()
        {
            menuPanel.SetActive(true);
            highscorePanel.SetActive(false);
        }

        //audio settings buttons
        public void ChangeSoundMute()
        {
            // Flips the flag, swaps the labels and saves 0 or 1, then tells the sound manager and
            // both sound sources to switch.
            if (isSoundActive)
            {
                soundOnText.SetActive(false);
                soundOffText.SetActive(true);
                isSoundActive = false;
                PlayerPrefs.SetInt("isSoundOn", 0);

            }
            else
            {
                soundOnText.SetActive(true);
                soundOffText.SetActive(false);
                isSoundActive = true;
                PlayerPrefs.SetInt("isSoundOn", 1);
            }

            SM.ChangeSoundActive();
            windSound.ChangeSoundActive();
            noiseSound.ChangeSoundActive();

        }
        public void ChangeMusicMute()
        {
            // Same toggle for music; it is saved under isMusicOn, and the music manager is told to
            // switch.
            if (isMusicActive)
            {
                musicOnText.SetActive(false);
                musicOffText.SetActive(true);
                isMusicActive = false;
                PlayerPrefs.SetInt("isMusicOn", 0);
            }
            else
            {
                musicOnText.SetActive(true);
                musicOffText.SetActive(false);
                isMusicActive = true;
                PlayerPrefs.SetInt("isMusicOn", 1);
            }

            MM.ChangeMusicActive();
        }

        public void SubmitName()
        {
            // An empty name keeps the panel open. Otherwise the name goes to the high score
            // manager and the main menu is shown.
            string submittedName = nameField.text;
            if (submittedName != string.Empty)
            {
                highScoreManager.GenerateUniqueID(submittedName);

                nameSubmitPanel.SetActive(false);

                mainMenu.SetActive(true);
            }
        }

        //back button resets game to play menu of scene
        public void backToMenu()
        {
            // Reloads the current scene, which resets every instance field. The static splashFlag
            // survives the reload.
            Application.LoadLevel(Application.loadedLevel);
        }

        //from play menu to game start
        public void startGame()

        {
            // Saves the selection so the next load starts on it, then starts the camera move that
            // ends in gameStart.
            cameraLerpOutGame = true;
            PlayerPrefs.SetInt("characterSelected", characterSelected);
            playMenu.SetActive(false);
        }


        //method for character changes and orientation

        public void changeCharRight()
        {
            // The buy button is disabled here; loadCharacter enables it again if the new character
            // is locked. Ids wrap around: with 4 characters, moving right from 4 gives 1.
            buyCharCurrency.GetComponent<Button>().enabled = false;
            characterSelected++;
            if (characterSelected > noOfChar)
            {
                characterSelected = 1;
            }
            closeBuyCheck();
            onCharacterChanged();
        }
        public void changeCharLeft()
        {
            buyCharCurrency.GetComponent<Button>().enabled = false;

            // Moving left from 1 wraps to noOfChar.
            characterSelected--;
            if (characterSelected < 1)
            {
                characterSelected = noOfChar;
            }

            closeBuyCheck();
            onCharacterChanged();
        }

        public void selectChar()
        {
            // Copies the selected character's speed, tilt threshold, multiplier and weight into
            // the fields the run uses, and finds its animated object.
            character tempChar = (character)characters[characterSelected - 1];

            charWalkSpeed = tempChar.getWalkSpeed();
            charThreshold = tempChar.getThreshold();
            charMultiplier = tempChar.getMultiplier();
            charWeight = tempChar.getWeight();

            charInScene = GameObject.Find("char" + characterSelected + "Player");
        }

        public void buyChar()
        {
            // Opens one of two dialogs. If saved currency covers the price, the confirm button is
            // bound to the price and currency read now. Otherwise the market offer is shown if the
            // store is ready, or a not-enough-money notice whose button only closes the dialog.
            int currencyNeeded = ((character)characters[characterSelected - 1]).getCurrencyNeeded();
            int playerCurrency = PlayerPrefs.GetInt("currency", 0);
            if (playerCurrency >= currencyNeeded)
            {
                buyCheckMenu.SetActive(true);
                buyWithCurrency.SetActive(true);
                buyWithCurrency.transform.FindChild("Text").GetComponent<Text>().text = lang.getString("buyCurrency")+currencyNeeded;

                // RemoveAllListeners before AddListener, so opening the dialog again does not
                // stack handlers.
                buyWithCurrency.transform.FindChild("Button").GetComponent<Button>().onClick.RemoveAllListeners();
                buyWithCurrency.transform.FindChild("Button").GetComponent<Button>().onClick.AddListener(() =>
                {
                    proceedBuyCurrency(playerCurrency, currencyNeeded);
                });
            }
            else
            {
                buyCheckMenu.SetActive(true);
                buyFromMarket.SetActive(true);

                if (isMarketAvailable)
                {
                    // Market products are indexed by id minus 2, so character 2 maps to
                    // productList[0].
                    buyFromMarket.transform.FindChild("Text").GetComponent<Text>().text = lang.getString("buyMarket") + purchaser.productList[characterSelected - 2].metadata.localizedPrice +
                        " " + purchaser.productList[characterSelected - 2].metadata.isoCurrencyCode + lang.getString("buyMarketEnd");
                    buyFromMarket.transform.FindChild("Button").GetComponent<Button>().onClick.RemoveAllListeners();
                    buyFromMarket.transform.FindChild("Button").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        proceedBuyMarket();
                    });
                    buyFromMarket.transform.Find("Button").FindChild("Text").GetComponent<Text>().text = lang.getString("buy");
                }
                else
                {
                    buyFromMarket.transform.FindChild("Text").GetComponent<Text>().text = lang.getString("notEnoughMoney");
                    buyFromMarket.transform.Find("Button").FindChild("Text").GetComponent<Text>().text = lang.getString("back");

                    buyFromMarket.transform.FindChild("Button").GetComponent<Button>().onClick.RemoveAllListeners();
                    buyFromMarket.transform.FindChild("Button").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        closeBuyCheck();
                    });
                }
            }
        }

        public void closeBuyCheck()
        {
            // Hides both dialog bodies and their shared backdrop; it is also called when the
            // character changes.
            buyWithCurrency.SetActive(false);
            buyFromMarket.SetActive(false);

            buyCheckMenu.SetActive(false);
        }

        public void proceedBuyCurrency(int playerCurrency, int currencyNeeded)
        {
            buyWithCurrency.SetActive(false);
            buyCheckMenu.SetActive(false);
            // Uses the currency captured when the dialog opened, saves the remainder and unlocks
            // the character.
            int tempCurrency = playerCurrency - currencyNeeded;
            currencyTxt.text = tempCurrency.ToString();
            PlayerPrefs.SetInt("currency", tempCurrency);
            characterBought();

        }

        public void proceedBuyMarket()
        {
            buyFromMarket.SetActive(false);
            buyCheckMenu.SetActive(false);

            // Only hands the purchase to the store for the selected id; nothing is unlocked here.
            purchaser.BuyCharacter(characterSelected);


        }

        /// <summary>
        /// Unlocks the selected character in memory and under the key id + "locked" (for example
        /// "3locked"), then refreshes the view so the buy button hides and the stats are copied.
        /// </summary>
        public void characterBought()
        {
            ((character)characters[characterSelected - 1]).setUnlocked(true);
            PlayerPrefs.SetInt(characterSelected+"locked", 1);
            loadCharacter(characterSelected);

        }

        public void characterBought(int index)
        {
            // Unlocks the given id, then refreshes the view for the character currently selected,
            // which may be a different one.
            PlayerPrefs.SetInt(index + "locked", 1);
            ((character)characters[index - 1]).setUnlocked(true);
            loadCharacter(characterSelected);

        }

        /// <summary>
        /// Hides the end and pause screens and starts a fresh run from the same state as startGame.
        /// </summary>
        public void restartGame()
        {
            endGame.SetActive(false);
            pauseScreen.SetActive(false);
            gameStart();
        }
        
        public void backToPlayMenu()
        {

            // Returns from the end screen to selection by snapping the camera to the selection
            // pose, with no transition, and resetting the figure, rope and stick.
            cloudsRotate = true;
            rope.transform.position = new Vector3(0.0f, -10.68f, 700f);
            reloadChar();
            loadCharacter(characterSelected);
            playerBody.angularVelocity = Vector3.zero;
            gameEnded = false;
            player.transform.position = playerStartPos;
            player.transform.localEulerAngles = playerStartRot;
            Camera.main.transform.localPosition = cameraEndPos;
            Camera.main.transform.localEulerAngles = cameraEndRot;
            currencyTxt.text = PlayerPrefs.GetInt("currency",0).ToString();

            inGame.SetActive(false);
            endGame.SetActive(false);
            playMenu.SetActive(true);
            stickRePosition();
        }

        public void stickRePosition()
        {
            // Reattaches the stick to the object named "stick" and restores the pose saved in
            // Start.
            balanceStick.SetParent(GameObject.Find("stick").transform);
            balanceStick.transform.localPosition = balanceStickLocalPos;
            balanceStick.localEulerAngles = new Vector3(0, 0, 0);
        }

        public void pauseGame()
        {
            // A zero timeScale stops FixedUpdate, so movement, wind and bird timers freeze;
            // resumeGame sets it back to 1.
            Time.timeScale = 0.0f;
            pauseScreen.SetActive(true);
            activeInGameScene.SetActive(false);

        }

        public void resumeGame()
        {
            Time.timeScale = 1.0f;
            pauseScreen.SetActive(false);
            activeInGameScene.SetActive(true);

        }

        //method for adding a character into an arraylist to be called from init script
        public void addCharacter(character ch)
        {
            // Creates the list on first use; each call appends one character and raises noOfChar,
            // so ids follow the order of the calls.
            if (characters == null)
            {
                characters = new ArrayList();
            }
            characters.Add(ch);
            noOfChar++; // determining the count of characters in the scene
            GameObject.Find("char" + noOfChar);
        }

        //handling for character array storage
        public void loadCharacterArray()
        {
            // Five slots. Only the first noOfChar are filled, by name, and a name with no object
            // leaves null, which the loop in loadCharacter skips.
            scenesCharacters = new GameObject[5]; // upto 5 game objects
            for (int i = 0; i < noOfChar; i++) // takes the characters present in the scene and stores the object
            { // for setting it active and inactive when the character changes
                scenesCharacters[i] = GameObject.Find("char" + (i + 1) + "Player");
            }
        }

        private void onCharacterChanged()
        {
            loadCharacter(characterSelected);
        }

        /// <summary>
        /// Deactivates every character object, activates the selected one, and sets up the menu for
        /// it: unlocked characters enable start and get their stats copied; locked ones enable the
        /// buy button under a dim light. Callers here pass characterSelected.
        /// </summary>
        private void loadCharacter(int i)
        {
            for (int j = 0; j < noOfChar; j++)
            {
                if (scenesCharacters[j] != null)
                {
                    scenesCharacters[j].SetActive(false);
                }
            }
            scenesCharacters[characterSelected-1].SetActive(true);

            if (((character)characters[i - 1]).getUnlocked())
            {

                startGameButton.GetComponent<Button>().enabled = true;
                buyCharCurrency.SetActive(false);
                characterInfo.GetComponent<Text>().text = ((character)characters[i - 1]).getInfo();
                spotLight.intensity = 0.7f;
                

                selectChar();
            }
            else
            {
                startGameButton.GetComponent<Button>().enabled = false;
                buyCharCurrency.SetActive(true);
                buyCharCurrency.GetComponent<Button>().enabled = true;
                // Removing before adding keeps a single selectChar listener on the buy button.
                buyCharCurrency.GetComponent<Button>().onClick.RemoveListener(selectChar);
                buyCharCurrency.GetComponent<Button>().onClick.AddListener(selectChar);

                characterInfo.GetComponent<Text>().text = ((character)characters[i - 1]).getInfo();

                spotLight.intensity = 0.2f;


            }

            characterName.GetComponent<Text>().text = ((character)characters[i - 1]).getName();
        }

        //deleting the playerprefs for debugging
        public void deleteAll()
        {
            // Clears the unlock keys for ids 2 to 5 and the four tutorial flags, so the hints show
            // again.
            for (int i = 2; i < 6; i++)
            {
                PlayerPrefs.DeleteKey(i + "locked");
            }
            PlayerPrefs.DeleteKey("firstRotate");
            PlayerPrefs.DeleteKey("firstWind");
            PlayerPrefs.DeleteKey("firstBird");
            PlayerPrefs.DeleteKey("firstBirds");

        }

        private void OnApplicationQuit()
        {
            // Deletes the "splash" key when the application quits.
            PlayerPrefs.DeleteKey("splash");
        }
    }
}
