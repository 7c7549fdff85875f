using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the run's score and coins, ends the run on death, hands the run's coins to "SavedCoins",
/// runs the revive countdown and the death menu panels, and grants what paid purchases name.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { set; get; }

    public bool isGameStarted;
    public bool IsDead { set; get; }
    /// <summary>
    /// Score gained per second of running; PowerUpManager raises it while a boost runs.
    /// </summary>
    public float modifierScore = 3;

    public Text scoreText;
    public Text coinText;
    public GameObject reviveMenu;
    public Timer reviveTimer;
    public Relive relive;
    public GameObject goodRunPanel;
    public GameObject mbPanel;
    public GameObject giftBoxPanel;

    private float score;
    private int coins;
    private int savedRunCoins;
    private int bestScoreBefore;

    private void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (!isGameStarted || IsDead)
        {
            return;
        }
        score += Time.deltaTime * modifierScore;
        scoreText.text = ((int)score).ToString();
    }

    public void GetCoin()
    {
        coins++;
        coinText.text = coins.ToString();
    }

    public void OnDeath()
    {
        IsDead = true;
        isGameStarted = false;

        // Only the coins not saved at an earlier death of this run are added.
        PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") + coins - savedRunCoins);
        savedRunCoins = coins;

        bestScoreBefore = PlayerPrefs.GetInt("BestScore");
        if ((int)score > bestScoreBefore)
        {
            PlayerPrefs.SetInt("BestScore", (int)score);
        }
        Debug.Log("Dead with score " + (int)score + " and coins " + coins);

        reviveMenu.SetActive(true);
        reviveTimer.updateTime(reviveTimer.maxTime);
    }

    public void ReliveCountDown()
    {
        reviveMenu.SetActive(false);
        IsDead = false;
        FindObjectOfType<PlayerMotor>().Relive();
        relive.Invoke("fivesec", 5f);
    }

    public void GoodRunActivation()
    {
        if ((int)score > bestScoreBefore)
        {
            goodRunPanel.SetActive(true);
        }
    }

    public void ActivateMB()
    {
        mbPanel.SetActive(true);
    }

    public void ActivateGiftBox()
    {
        giftBoxPanel.SetActive(true);
    }

    public void ShowRewardedVideoUnityAd()
    {
        FindObjectOfType<UnityAdManager>().ShowRewardBasedVideo();
    }

    public void buyBigHeapCoins()
    {
        AddCoins(6500);
    }

    public void buyBagOfCoins()
    {
        AddCoins(80000);
    }

    public void buyChestOfCoins()
    {
        AddCoins(260000);
    }

    public void buyVaultOfCoins()
    {
        AddCoins(750000);
    }

    public void buySmallPackOfGems()
    {
        AddGems(5);
    }

    public void buyHandfullOfGems()
    {
        AddGems(30);
    }

    public void buyManyGems()
    {
        AddGems(80);
    }

    public void buyLotManyGems()
    {
        AddGems(160);
    }

    public void buymanyManyGems()
    {
        AddGems(750);
    }

    /// <summary>
    /// The paid forms of PowerUpManager's DoubleDuration upgrades: the same lengths, no coins.
    /// </summary>
    public void UpGrade1()
    {
        PlayerPrefs.SetInt("powerupLengthCounterRocket", 16);
    }

    public void UpGrade2()
    {
        PlayerPrefs.SetInt("powerupLengthCounterHover", 12);
    }

    public void UpGrade3()
    {
        PlayerPrefs.SetInt("powerupLengthCounterMagnet", 16);
    }

    public void UpGrade4()
    {
        PlayerPrefs.SetInt("powerupLengthCounter2xMul", 16);
    }

    void AddCoins(int amount)
    {
        PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") + amount);
        Debug.Log("Coins added: " + amount);
    }

    void AddGems(int amount)
    {
        PlayerPrefs.SetInt("SavedGems", PlayerPrefs.GetInt("SavedGems") + amount);
        Debug.Log("Gems added: " + amount);
    }
}
