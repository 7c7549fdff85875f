/*
 * Drives a rocket selection screen with five rockets and two buyable special rockets. The
 * RocketActive methods show one rocket and its button. OnButtonSelected and the two special-rocket
 * methods save the chosen index under the "rocketIndex" PlayerPrefs key. Awake restores the saved
 * rocket and hides the lock on each special rocket whose purchase flag is stored as 1. Purchases
 * spend from "SavedCoins" in PlayerPrefs and update ShopCoinText. RocketIndex and ButtonIndex only
 * mirror choices in memory; the PlayerPrefs keys are what persists between scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RocketSale : MonoBehaviour
{
    /// <summary>
    /// Rockets and Buttons are parallel arrays: entry n of each belongs to the same rocket. The
    /// RocketActive methods touch indices 0 to 4, so both arrays need at least five entries.
    /// </summary>
    public GameObject[] Rockets;
    public GameObject[] Buttons;
    private int RocketIndex;
    private int ButtonIndex;

    /// <summary>
    /// Lock[0] covers special rocket 1 and Lock[1] covers special rocket 2; each is hidden once its
    /// rocket is owned.
    /// </summary>
    public GameObject[] Lock;
    public GameObject Dialogue;
    public GameObject RocketDialogue;

    bool SpecialRocket1Bought;
    bool SpecialRocket2Bought;

    int SpecialRocket1Value;
    int SpecialRocket2Value;


    public Text ShopCoinText;
    float totalCoins;
    public Animator Anim1;
    public GameObject CoinsFinishDialogue;

    private void Awake()
    {
        // The saved index is used directly as an array index, so it must be valid for both Rockets
        // and Buttons.
        if (PlayerPrefs.HasKey("rocketIndex"))
        {
            Rockets[PlayerPrefs.GetInt("rocketIndex")].SetActive(true);
            Buttons[PlayerPrefs.GetInt("rocketIndex")].SetActive(true);
        }
        else
        {
            // On first launch RocketIndex still holds its default 0, so rocket 0 becomes both the
            // stored and the shown default.
            PlayerPrefs.SetInt("rocketIndex", RocketIndex);
            Rockets[PlayerPrefs.GetInt("rocketIndex")].SetActive(true);
            Buttons[PlayerPrefs.GetInt("rocketIndex")].SetActive(true);
        }
        // GetInt returns 0 for a missing key, so only the 1 written by a purchase marks the rocket
        // as bought.
        SpecialRocket1Value = PlayerPrefs.GetInt("specialRocket1Bought");
        if (SpecialRocket1Value == 1)
        {
            SpecialRocket1Bought = true;
            Lock[0].SetActive(false);
        }
        SpecialRocket2Value = PlayerPrefs.GetInt("specialRocket2Bought");
        if (SpecialRocket2Value == 1)
        {
            SpecialRocket2Bought = true;
            Lock[1].SetActive(false);
        }

    }
    void Start()
    {
        // The label shows the balance at scene start; a coin purchase below rewrites it.
        totalCoins = PlayerPrefs.GetInt("SavedCoins");

        ShopCoinText.text = totalCoins.ToString("0");
    }

    /// <summary>
    /// Shows rocket 0 and its button and hides the other four pairs. It only sets RocketIndex and
    /// writes nothing to PlayerPrefs, so the choice persists only after a selection method saves
    /// it. RocketActive2 to RocketActive5 follow the same pattern for indices 1 to 4.
    /// </summary>
    public void RocketActive1()
    {
        Rockets[0].SetActive(true);

        Buttons[0].SetActive(true);

        Rockets[1].SetActive(false);

        Rockets[2].SetActive(false);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(false);

        RocketIndex = 0;

        Buttons[1].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[3].SetActive(false);

        Buttons[4].SetActive(false);

        Debug.Log("Rocket Active  : " + RocketIndex);


    }
    public void RocketActive2()
    {
        Rockets[0].SetActive(false);
        Rockets[1].SetActive(true);
        Buttons[1].SetActive(true);

        Rockets[2].SetActive(false);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(false);

        RocketIndex = 1;

        Debug.Log("Rocket Active  : " + RocketIndex);

        Buttons[0].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[3].SetActive(false);

        Buttons[4].SetActive(false);
    }
    public void RocketActive3()
    {
        Rockets[0].SetActive(false);

        Rockets[1].SetActive(false);
        Rockets[2].SetActive(true);
        Buttons[2].SetActive(true);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(false);

        RocketIndex = 2;

        Debug.Log("Rocket Active  : " + RocketIndex);

        Buttons[0].SetActive(false);

        Buttons[3].SetActive(false);

        Buttons[1].SetActive(false);

        Buttons[4].SetActive(false);
    }
    public void RocketActive4()
    {
        Rockets[0].SetActive(false);

        Rockets[1].SetActive(false);

        Rockets[2].SetActive(false);

        Rockets[4].SetActive(false);

        Rockets[3].SetActive(true);
        Buttons[3].SetActive(true);
        RocketIndex = 3;

        Debug.Log("Rocket Active  : " + RocketIndex);

        Buttons[0].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[1].SetActive(false);

        Buttons[4].SetActive(false);
    }
    public void RocketActive5()
    {
        Rockets[0].SetActive(false);

        Rockets[1].SetActive(false);

        Rockets[2].SetActive(false);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(true);
        Buttons[4].SetActive(true);
        RocketIndex = 4;

        Debug.Log("Rocket Active  : " + RocketIndex);

        Buttons[0].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[1].SetActive(false);

        Buttons[3].SetActive(false);
    }

    /// <summary>
    /// Saves ButtonNumber as the chosen rocket and fires the animator's "Selected" trigger; if the
    /// stored balance is below zero, the Dialogue object is shown instead. No coins are spent here.
    /// </summary>
    public void OnButtonSelected(int ButtonNumber)
    {

        if (PlayerPrefs.GetInt("SavedCoins") >= 0)
        {
            RocketIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;

            PlayerPrefs.SetInt("rocketIndex", ButtonNumber);
            Anim1.SetTrigger("Selected");
            Debug.Log("I am in recket selection");

        }
        else
        {
            Dialogue.SetActive(true);
        }
    }


    /// <summary>
    /// Buys special rocket 1 for 10500 coins, or just reselects it once owned. The choice goes to
    /// "rocketIndex", the key the run reads.
    /// </summary>
    public void specialRocket1(int ButtonNumber)
    {
        if (!SpecialRocket1Bought)
        {
            Debug.Log("Iam pressed rocket1");
            // Example: with 12000 coins the check passes and the balance drops to 1500. With 10000
            // coins the coins-finished dialogue opens and nothing is saved.
            if (PlayerPrefs.GetInt("SavedCoins") >= 10500)
            {

                RocketIndex = ButtonNumber;
                ButtonIndex = ButtonNumber;
                // The selection, the ownership flag and the debit are written in one branch, so
                // the next Awake sees the rocket as both owned and selected.
                PlayerPrefs.SetInt("rocketIndex", ButtonNumber);

                PlayerPrefs.SetInt("specialRocket1Bought", 1);
                SpecialRocket1Bought = true;
                Lock[0].SetActive(false);

                PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") - 10500);
                ShopCoinText.text = PlayerPrefs.GetInt("SavedCoins").ToString("0");

            }
            else
            {
                CoinsFinishDialogue.SetActive(true);
            }
        }
        else
        {
            // Once owned, picking the rocket again costs nothing and only stores the index.
            RocketIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;
            PlayerPrefs.SetInt("rocketIndex", ButtonNumber);
        }
    }
    /// <summary>
    /// Hides the dialogue that opens when a special rocket costs more than the saved balance.
    /// </summary>
    public void CoinFinishDialogueClose()
    {
        CoinsFinishDialogue.SetActive(false);
    }
    /// <summary>
    /// Works like specialRocket1, but costs 9500 coins and tracks ownership with
    /// "specialRocket2Bought" and Lock[1]. For example, a balance of exactly 9500 buys it and
    /// leaves 0.
    /// </summary>
    public void specialRocket2(int ButtonNumber)
    {
        if (!SpecialRocket2Bought)
        {

            if (PlayerPrefs.GetInt("SavedCoins") >= 9500)
            {


                RocketIndex = ButtonNumber;
                ButtonIndex = ButtonNumber;
                PlayerPrefs.SetInt("rocketIndex", ButtonNumber);

                PlayerPrefs.SetInt("specialRocket2Bought", 1);
                SpecialRocket2Bought = true;
                Lock[1].SetActive(false);

                PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") - 9500);
                ShopCoinText.text = PlayerPrefs.GetInt("SavedCoins").ToString("0");
            }
            else
            {
                CoinsFinishDialogue.SetActive(true);
            }
        }
        else
        {
            RocketIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;
            PlayerPrefs.SetInt("rocketIndex", ButtonNumber);
        }
    }

    /// <summary>
    /// Loads the home preloader by scene name; Unity can only load it if that scene is in the build
    /// settings.
    /// </summary>
    public void SwitchScene()
    {
        SceneManager.LoadScene("Preloader_Home");
    }
}
