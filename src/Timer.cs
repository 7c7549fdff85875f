/*
 * Counts down a timer shown as an Image fill and a number. When time runs out, the timer hides the
 * revive menu, schedules the death menu, shows an ad and switches off power-ups.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    private Image timerBar;
    public float maxTime = 5f;
    public float timeLeft;

    public GameObject deathMenu;
    public GameObject reviveMenu;
    public Text timeDisplay;
    private UnityAdManager admob;

    private int Choose;
    public GameObject ScoreMenu;
    public GameObject pauseButton;
    private GameManager gamemanager;
    public static Timer Instance { get; set; }
    

    // Start is called before the first frame update
    void Start()
    {
        deathMenu.gameObject.SetActive(false);
        // The fill bar is the Image on this same object.
        timerBar = GetComponent<Image>();
        timeLeft = maxTime;

        admob = FindObjectOfType<UnityAdManager>();
        gamemanager = FindObjectOfType<GameManager>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            // For example, with maxTime 5 and 2.5 seconds left, the bar is half full.
            timerBar.fillAmount = timeLeft / maxTime;
            timeDisplay.text = timeLeft.ToString("0");
        }
        else
        {
           

            // This branch runs on every Update while timeLeft stays at or below 0.
            reviveMenu.gameObject.SetActive(false);
            // Invoke finds the method by its name string, so renaming invokedeathmenu requires
            // changing this call too.
            Invoke("invokedeathmenu", 0.3f);


            Choose = Random.Range(0, 1);
            Debug.Log("I am in Choose normal" + Choose);
            if(Choose == 0)
            {
                admob.ShowInterstitial();
                Debug.Log("I am in Choose Video" + Choose);
            }
            else if(Choose == 1)
            {
                GameManager.Instance.ShowRewardedVideoUnityAd();
                Debug.Log("I am in Choose Video" + Choose);
            }

            PowerUpManager.Instance.switchOff();
            
        }
    }
    public void invokedeathmenu()
    {
        deathMenu.gameObject.SetActive(true);
        GameManager.Instance.GoodRunActivation();
        GameManager.Instance.ActivateMB();
        GameManager.Instance.ActivateGiftBox();
    }
    /// <summary>
    /// Setting a value above 0 restarts the countdown from that value.
    /// </summary>
    public void updateTime(float timeRemaining)
    {
        timeLeft = timeRemaining;
    }
}
