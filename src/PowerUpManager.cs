/*
 * Runs the player's timed power-ups. A pickup calls ActivatePowerup, which arms a pair of flags
 * for each kind. Update then counts each armed kind down every frame and drives its PlayerMotor
 * behaviour, its indicator object and fill bar, and the GameManager score multiplier, undoing all
 * of them when the timer runs out. Lengths for rocket, hover, magnet and the multiplier are read
 * from PlayerPrefs in Awake and copied into the timers in Start, and the DoubleDuration methods
 * spend saved coins to raise and store them. Fly and jet share one timer, indicator and bar, as do
 * hover and skate.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PowerUpManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it is null for any caller that reads it before this
    /// component's first frame.
    /// </summary>
    public static PowerUpManager Instance { set; get; }

    private bool Action1_Speed;
    private bool Action2_Score;
    private bool Action3_Magnet;
    private bool Action4_Fly;
    private bool Action5_SurferBoard;
    public Image timerBar1Rocket;
    public Image timerBar2Hover;
    public Image timerBar3Speed;
    public Image timerBar4Bird;
    public Image timerBar5Magnet;
    public GameObject CoinsFinishDialogue;
    public GameObject speedPURocket;
    public GameObject speedPUMagnet;
    public GameObject speedPUHover;
    public GameObject speedPUBird;
    public GameObject speedPUSpeed;
    private bool Action6_Bird;
    private bool Action7_Skate;
    private bool Action8_Jet;
    /// <summary>
    /// Camera offset held for the whole of a fly or jet run.
    /// </summary>
    private Vector3 desiredCameraOffset = new Vector3(0f, 7f, -16f);
    private AudioManager audiomanager;

    private PlayerMotor playermotor;
    private bool powerupActiveRocket;
    private bool powerupActiveSpeed;
    private bool powerupActiveMagnet;
    private bool powerupActiveHover;
    private bool powerupActiveHBird;
    private bool powerupActiveSkateHover;
    private CameraMotor cameramotor;
    private Vector3 normalCameraOffset;
    private PlayerMotor thePlayerMotor;
    private GameManager theGameManager;
    private Coin theCoin;
    /// <summary>
    /// Speed restored when the multiplier, fly or jet ends; ActivatePowerup sets it to 30 on every
    /// pickup.
    /// </summary>
    private float normalSpeed;
    private Auto Auto;
    /// <summary>
    /// Seconds left per kind: timeLeft1 is fly and jet, timeLeft2 hover and skate, timeLeft3
    /// magnet, timeLeft4 the speed multiplier, timeLeft5 bird. A timer is refilled to its full
    /// length when it runs out, not when a pickup happens.
    /// </summary>
    private float timeLeft1;
    private float timeLeft2;
    private float timeLeft3;
    private float timeLeft4;
    private float timeLeft4_1;
    private float timeLeft5;
    private int Flycounter;
    /// <summary>
    /// Default lengths in seconds. Awake replaces the first four with stored values; the bird
    /// length is never stored.
    /// </summary>
    private float powerupLengthCounterRocket = 10;
    private float powerupLengthCounterHover = 8;
    private float powerupLengthCounterMagnet = 10;
    private float powerupLengthCounter2XMul = 10;
    private float powerupLengthCounterBird = 3.5f;
    /// <summary>
    /// Base score multiplier, restored when a power-up ends or the player dies.
    /// </summary>
    private float normalModifier = 3;

    /// <summary>
    /// Reads each upgradeable length from PlayerPrefs. When a key is missing, the default is
    /// written instead, so the key exists from then on. Values are stored as ints, so a stored 16
    /// comes back as 16.0.
    /// </summary>
    private void Awake()
    {
        if (PlayerPrefs.HasKey("powerupLengthCounterRocket"))
        {
            powerupLengthCounterRocket = PlayerPrefs.GetInt("powerupLengthCounterRocket");
        }
        else
        {
            PlayerPrefs.SetInt("powerupLengthCounterRocket", 10);
        }

        if (PlayerPrefs.HasKey("powerupLengthCounterHover"))
        {
            powerupLengthCounterHover = PlayerPrefs.GetInt("powerupLengthCounterHover");
        }
        else
        {
            PlayerPrefs.SetInt("powerupLengthCounterHover", 8);
        }
        if (PlayerPrefs.HasKey("powerupLengthCounterMagnet"))
        {
            powerupLengthCounterMagnet = PlayerPrefs.GetInt("powerupLengthCounterMagnet");
        }
        else
        {
            PlayerPrefs.SetInt("powerupLengthCounterMagnet", 10);
        }
        if (PlayerPrefs.HasKey("powerupLengthCounter2xMul"))
        {
            powerupLengthCounter2XMul = PlayerPrefs.GetInt("powerupLengthCounter2xMul");
        }
        else
        {
            PlayerPrefs.SetInt("powerupLengthCounter2xMul", 10);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        thePlayerMotor = FindObjectOfType<PlayerMotor>();
        theGameManager = FindObjectOfType<GameManager>();
        theCoin = FindObjectOfType<Coin>();
        // Timers are filled only here. A length changed later by a DoubleDuration call reaches its
        // timer only when that timer refills after expiring.
        timeLeft1 = powerupLengthCounterRocket;
        timeLeft2 = powerupLengthCounterHover;
        timeLeft3 = powerupLengthCounterMagnet;
        timeLeft4 = powerupLengthCounter2XMul;
        timeLeft5 = powerupLengthCounterBird;
        cameramotor = FindObjectOfType<CameraMotor>();
        audiomanager = FindObjectOfType<AudioManager>();
        Action1_Speed = false;
        Action2_Score = false;
        Action3_Magnet = false;
        Action4_Fly = false;
        Action5_SurferBoard = false;
        Action6_Bird = false;
        Action7_Skate = false;
        Action8_Jet = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (timeLeft1 < 0 && timeLeft2 < 0 && timeLeft3 < 0 && timeLeft4 < 0 && timeLeft5 < 0)
        {
            theGameManager.modifierScore = normalModifier;
        }
        // Every block below is skipped while the player is dead, so the base multiplier set here
        // holds for the frame.
        if (GameManager.Instance.IsDead)
        {
            theGameManager.modifierScore = normalModifier;
        }

        // Each block needs both its Action flag and its powerupActive flag. The blocks run in a
        // fixed order, and the last active one to write modifierScore wins. With hover (5) and
        // magnet (10) running together, magnet comes later, so the frame ends at 10; with magnet
        // and skate, skate's 5 wins.
        if (Action1_Speed == true)
        {
            if (powerupActiveSpeed == true)
            {
                Debug.Log("speped powerUp 2X Dead modifier Before" + theGameManager.modifierScore);
                if (!GameManager.Instance.IsDead)
                {
                    speedPUSpeed.SetActive(true);
                    timeLeft4 -= Time.deltaTime;
                    // The bar shows the share of time left: with 5 of 10 seconds remaining,
                    // fillAmount is 0.5.
                    timerBar3Speed.fillAmount = timeLeft4 / (powerupLengthCounter2XMul);
                    thePlayerMotor.speed = 30f;
                    theGameManager.modifierScore = 10;
                    Debug.Log("speped powerUp 2X " + thePlayerMotor.speed);
                    // On expiry the flags clear and the timer refills at once, ready for the next
                    // pickup.
                    if (timeLeft4 < 0)
                    {
                        speedPUSpeed.SetActive(false);
                        theGameManager.modifierScore = normalModifier;
                        thePlayerMotor.speed = normalSpeed;
                        Debug.Log("speped powerUp 2X Dead modifier" + theGameManager.modifierScore);
                        Action1_Speed = false;
                        powerupActiveSpeed = false;
                        timeLeft4 = powerupLengthCounter2XMul;
                        Debug.Log("speped powerUp 2X Dead");
                    }
                }

            }
        }
        // Fly and jet share timeLeft1 and powerupActiveRocket. If both run in the same frame, each
        // block subtracts deltaTime, so the timer drains twice as fast. When either one expires it
        // clears powerupActiveRocket, which also stops the other.
        if (Action4_Fly == true)
        {
            if (powerupActiveRocket == true && !GameManager.Instance.IsDead)
            {
                speedPURocket.SetActive(true);
                timeLeft1 -= Time.deltaTime;
                Debug.Log("In Fly Ixvalix" + timeLeft1);
                timerBar1Rocket.fillAmount = timeLeft1 / (powerupLengthCounterRocket);
                thePlayerMotor.Fly();
                theGameManager.modifierScore = 10;
                // Lerp clamps the factor 10 to 1, so this sets desiredCameraOffset outright every
                // frame.
                cameramotor.offset = Vector3.Lerp(normalCameraOffset, desiredCameraOffset, 10);
                if (timeLeft1 < 0)
                {
                    speedPURocket.SetActive(false);
                    thePlayerMotor.speed = normalSpeed;
                    theGameManager.modifierScore = normalModifier;
                    powerupActiveRocket = false;
                    Action4_Fly = false;
                    timeLeft1 = powerupLengthCounterRocket;
                    cameramotor.offset = normalCameraOffset;
                    Debug.Log("power up false");

                }

            }
        }
        // Hover and skate share timeLeft2, the hover indicator and its bar. Hover ends once the
        // timer reaches zero, while the other kinds wait until their timer goes negative.
        if (Action5_SurferBoard == true)
        {
            if (powerupActiveHover == true && !GameManager.Instance.IsDead)
            {
                speedPUHover.SetActive(true);
                timeLeft2 -= Time.deltaTime;
                if (GameManager.Instance.IsDead)
                {
                    timeLeft2 = 0;
                }
                timerBar2Hover.fillAmount = timeLeft2 / (powerupLengthCounterHover);
                theGameManager.modifierScore = 5;
                thePlayerMotor.Surfing();
                if (timeLeft2 <= 0)
                {
                    speedPUHover.SetActive(false);
                    thePlayerMotor.onSurfingOver();
                    theGameManager.modifierScore = normalModifier;
                    Action5_SurferBoard = false;
                    powerupActiveHover = false;
                    timeLeft2 = powerupLengthCounterHover;
                    Debug.Log("power up false");
                }

            }
        }
        // Magnet sets the static PowerUp_Magnet.isMagnet every frame it runs and clears it on
        // expiry, together with MagnetActive and MagnetPassive on the player.
        if (Action3_Magnet == true)
        {
            if (powerupActiveMagnet == true && !GameManager.Instance.IsDead)
            {
                speedPUMagnet.SetActive(true);
                timeLeft3 -= Time.deltaTime;
                timerBar5Magnet.fillAmount = timeLeft3 / (powerupLengthCounterMagnet);
                theGameManager.modifierScore = 10;
                Debug.Log("i am in magnet powerupmanager" + timeLeft4);
                PowerUp_Magnet.isMagnet = true;
                thePlayerMotor.MagnetActive();
                if (timeLeft3 < 0)
                {
                    speedPUMagnet.SetActive(false);
                    theGameManager.modifierScore = normalModifier;
                    PowerUp_Magnet.isMagnet = false;
                    thePlayerMotor.MagnetPassive();
                    powerupActiveMagnet = false;
                    Action3_Magnet = false;
                    timeLeft3 = powerupLengthCounterMagnet;
                    Debug.Log("power up false");

                }

            }
        }
        // Bird toggles no indicator object, only its fill bar, and its 3.5-second length cannot be
        // upgraded. With 1.75 seconds left, the bar reads 0.5.
        if (Action6_Bird == true)
        {
            if (powerupActiveHBird == true && !GameManager.Instance.IsDead)
            {
                timeLeft5 -= Time.deltaTime;
                Debug.Log("In Fly Ixvalix" + timeLeft2);
                theGameManager.modifierScore = 5;
                timerBar4Bird.fillAmount = timeLeft5 / (powerupLengthCounterBird);
                thePlayerMotor.Bird();

                if (timeLeft5 < 0)
                {
                    theGameManager.modifierScore = normalModifier;
                    thePlayerMotor.StopBird();
                    powerupActiveHBird = false;
                    Action6_Bird = false;
                    timeLeft5 = powerupLengthCounterBird;
                    Debug.Log("power up false");

                }

            }
        }
        // Same as the fly block but calls FlyJet; on expiry it restores speed, camera offset and
        // multiplier the same way.
        if (Action8_Jet == true)
        {
            if (powerupActiveRocket == true && !GameManager.Instance.IsDead)
            {
                speedPURocket.SetActive(true);
                timeLeft1 -= Time.deltaTime;
                Debug.Log("In Fly Ixvalix" + timeLeft1);
                timerBar1Rocket.fillAmount = timeLeft1 / (powerupLengthCounterRocket);
                thePlayerMotor.FlyJet();
                theGameManager.modifierScore = 10;
                cameramotor.offset = Vector3.Lerp(normalCameraOffset, desiredCameraOffset, 10);
                if (timeLeft1 < 0)
                {
                    thePlayerMotor.speed = normalSpeed;
                    speedPURocket.SetActive(false);
                    theGameManager.modifierScore = normalModifier;
                    powerupActiveRocket = false;
                    Action8_Jet = false;
                    timeLeft1 = powerupLengthCounterRocket;
                    cameramotor.offset = normalCameraOffset;
                    Debug.Log("power up false");

                }

            }
        }
        // Skate marks the player as hovering every frame and clears that before calling
        // onSurfingOverSkate on expiry.
        if (Action7_Skate == true)
        {
            if (powerupActiveSkateHover == true && !GameManager.Instance.IsDead)
            {
                speedPUHover.SetActive(true);
                timeLeft2 -= Time.deltaTime;
                thePlayerMotor.SurfingSkate();
                thePlayerMotor.IsHovering = true;
                timerBar2Hover.fillAmount = timeLeft2 / (powerupLengthCounterHover);
                theGameManager.modifierScore = 5;
                if (timeLeft2 < 0)
                {
                    speedPUHover.SetActive(false);
                    thePlayerMotor.IsHovering = false;
                    theGameManager.modifierScore = normalModifier;
                    Action7_Skate = false;
                    powerupActiveSkateHover = false;
                    thePlayerMotor.onSurfingOverSkate();
                    timeLeft2 = powerupLengthCounterHover;
                    Debug.Log("power up false");

                }

            }
        }
    }

    /// <summary>
    /// Hides the rocket, magnet, hover and speed indicators. Timers and flags are left alone, so a
    /// running power-up shows its indicator again on its next Update.
    /// </summary>
    public void switchOff()
    {
        speedPURocket.gameObject.SetActive(false);
        speedPUMagnet.gameObject.SetActive(false);
        speedPUHover.gameObject.SetActive(false);
        speedPUSpeed.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called by every pickup with that pickup's flags. A kind that is already running keeps its
    /// flags and timer, so a second pickup neither restarts nor extends it. Otherwise the Action
    /// flag takes the pickup's value, and the matching powerupActive flag is set true even when
    /// that value is false. Such an armed but idle flag does nothing until a later pickup sets the
    /// Action flag. Example: a magnet pickup sets Action3_Magnet and also powerupActiveSpeed, yet
    /// only the magnet block runs.
    /// </summary>
    public void ActivatePowerup(bool doAction1,bool doAction2,bool doAction3,bool doAction4,bool doAction5,bool doAction6,bool doAction7,bool doAction8, float time)
    {
        // Both sounds play on every pickup, whatever its kind.
        audiomanager.playpowerPickUpSound();
        audiomanager.playjetPassingSound();
        if (Action1_Speed == true)
        {
            Debug.Log("Speed Power");
        }
        else
        {
            Action1_Speed = doAction1;
            powerupActiveSpeed = true;
        }

        if (Action3_Magnet == true)
        {
        }
        else
        {
            Action3_Magnet = doAction3;
            powerupActiveMagnet = true;
            Debug.Log("Magnetoooooo");
        }
        if (Action4_Fly == true)
        {
        }
        else
        {
            Action4_Fly = doAction4;
            powerupActiveRocket = true;
        }
        if (Action5_SurferBoard == true)
        {
            Debug.Log("Fly PowerUp");
        }
        else
        {
            Action5_SurferBoard = doAction5;
            powerupActiveHover = true;
        }
        if (Action6_Bird == true)
        {
            Debug.Log("Fly PowerUp");
        }
        else
        {
            Action6_Bird = doAction6;
            powerupActiveHBird = true;
        }
        if (Action7_Skate == true)
        {
            Debug.Log("Fly PowerUp");
        }
        else
        {
            Action7_Skate = doAction7;
            powerupActiveSkateHover = true;
        }
        if (Action8_Jet == true)
        {
            Debug.Log("Fly PowerUp");
        }
        else
        {
            Action8_Jet = doAction8;
            powerupActiveRocket = true;
        }
        Debug.Log("In Fly power");
        // Reset on every pickup, so expiry always restores speed 30 and multiplier 3.
        normalSpeed = 30f;
        normalModifier = 3;
        Debug.Log("Ting Tong" + normalModifier);
        // Fly and jet return the camera to the offset it had at the last pickup made out of flight.
        if (cameramotor.offset != desiredCameraOffset)
        {
            normalCameraOffset = cameramotor.offset;
        }


    }

    public void closecoinfinishDialogue()
    {
        CoinsFinishDialogue.SetActive(false);
    }
    /// <summary>
    /// Spends 7500 saved coins to set the rocket length to 16 seconds and store it; with fewer
    /// coins it only opens CoinsFinishDialogue. A repeat call charges again and leaves the length
    /// at 16.
    /// </summary>
    public void DoubleDurationRocket()
    {
        if (PlayerPrefs.GetInt("SavedCoins") >= 7500)
        {
            Debug.Log("DoubleDurationRocket");
            powerupLengthCounterRocket = 16;
            PlayerPrefs.SetInt("powerupLengthCounterRocket", 16);
            PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") - 7500);
        }
        else
        {
            CoinsFinishDialogue.SetActive(true);
        }
    }
    /// <summary>
    /// Same purchase as the rocket upgrade; sets the hover and skate length to 12 seconds.
    /// </summary>
    public void DoubleDurationHover()
    {
        if (PlayerPrefs.GetInt("SavedCoins") >= 7500)
        {
            powerupLengthCounterHover = 12;
            PlayerPrefs.SetInt("powerupLengthCounterHover", 12);
            PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") - 7500);
        }
        else
        {
            CoinsFinishDialogue.SetActive(true);
        }
    }
    /// <summary>
    /// Same purchase; sets the magnet length to 16 seconds.
    /// </summary>
    public void DoubleDurationMagnet()
    {
        if (PlayerPrefs.GetInt("SavedCoins") >= 7500)
        {
            powerupLengthCounterMagnet = 16;
            PlayerPrefs.SetInt("powerupLengthCounterMagnet", 16);
            PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") - 7500);
        }
        else
        {
            CoinsFinishDialogue.SetActive(true);
        }
    }
    /// <summary>
    /// Same purchase; sets the length of the speed multiplier to 16 seconds.
    /// </summary>
    public void DoubleDuration2xMul()
    {
        if (PlayerPrefs.GetInt("SavedCoins") >= 7500)
        {
            powerupLengthCounter2XMul = 16;
            PlayerPrefs.SetInt("powerupLengthCounter2xMul", 16);
            PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") - 7500);
        }
        else
        {
            CoinsFinishDialogue.SetActive(true);
        }
    }
}
