/*
 * Drives a weapon selection screen with seven entries, two of which can be bought as special
 * weapons. The RocketActive methods show one weapon and its button. OnButtonSelected and the two
 * purchase methods save the chosen index under the "weaponIndex" PlayerPrefs key. Awake restores
 * the saved weapon and hides the lock of each special weapon whose "specialweapon1Bought" or
 * "specialweapon2Bought" flag equals 1. Purchases spend from "SavedCoins", the same key the rocket
 * shop spends from, and write the new balance to ShopCoinText. WeaponIndex and ButtonIndex only
 * mirror choices in memory.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RocketSaleW : MonoBehaviour
{
    /// <summary>
    /// Rockets and Buttons are parallel arrays of weapon models and their buttons. The RocketActive
    /// methods use indices 0 to 6, so each array needs at least seven entries.
    /// </summary>
    public GameObject[] Rockets;
    public GameObject[] Buttons;
    private int WeaponIndex;
    private int ButtonIndex;

    /// <summary>
    /// Lock[2] covers special weapon 1 and Lock[3] covers special weapon 2. OnButtonSelected also
    /// hides Lock[ButtonNumber], so Lock must have an entry for every index it is called with.
    /// </summary>
    public GameObject[] Lock;
    public GameObject Dialogue;
    public GameObject RocketDialogue;

    bool SpecialWeapon1Bought;
    bool SpecialWeapon2Bought;

    int SpecialWeapon1Value;
    int SpecialWeapon2Value;


    public Text ShopCoinText;
    float totalCoins;
    public Animator Anim1;
    public GameObject CoinsFinishDialogue;

    private void Awake()
    {
        // The stored index is used unchecked against both Rockets and Buttons, so it must be valid
        // for each.
        if (PlayerPrefs.HasKey("weaponIndex"))
        {
            Rockets[PlayerPrefs.GetInt("weaponIndex")].SetActive(true);
            Buttons[PlayerPrefs.GetInt("weaponIndex")].SetActive(true);
        }
        else
        {
            // With no saved key, WeaponIndex is still 0, so weapon 0 is stored and shown as the
            // default.
            PlayerPrefs.SetInt("weaponIndex", WeaponIndex);
            Rockets[PlayerPrefs.GetInt("weaponIndex")].SetActive(true);
            Buttons[PlayerPrefs.GetInt("weaponIndex")].SetActive(true);
        }
        // A missing key reads as 0, so a special weapon counts as owned only after a purchase
        // writes 1.
        SpecialWeapon1Value = PlayerPrefs.GetInt("specialweapon1Bought");
        if (SpecialWeapon1Value == 1)
        {
            SpecialWeapon1Bought = true;
            Lock[2].SetActive(false);
        }
        SpecialWeapon2Value = PlayerPrefs.GetInt("specialweapon2Bought");
        if (SpecialWeapon2Value == 1)
        {
            SpecialWeapon2Bought = true;
            Lock[3].SetActive(false);
        }

    }
    /// <summary>
    /// Shows the coin balance as read when the scene starts; the purchase methods later write the
    /// new balance to the same label.
    /// </summary>
    void Start()
    {
        totalCoins = PlayerPrefs.GetInt("SavedCoins");

        ShopCoinText.text = totalCoins.ToString("0");
    }

    /// <summary>
    /// Shows weapon 0 and its button and hides the other six pairs. WeaponIndex changes only in
    /// memory; PlayerPrefs is untouched. RocketActive2 to RocketActive7 do the same for indices 1
    /// to 6, each hiding all six other rockets and buttons.
    /// </summary>
    public void RocketActive1()
    {
        Rockets[0].SetActive(true);

        Buttons[0].SetActive(true);

        Rockets[1].SetActive(false);

        Rockets[2].SetActive(false);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(false);
        Rockets[5].SetActive(false);

        Rockets[6].SetActive(false);
        Buttons[5].SetActive(false);
        Buttons[6].SetActive(false);

        WeaponIndex = 0;

        Buttons[1].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[3].SetActive(false);

        Buttons[4].SetActive(false);

        Debug.Log("Rocket Active  : " + WeaponIndex);


    }
    public void RocketActive2()
    {
        Rockets[0].SetActive(false);
        Rockets[1].SetActive(true);
        Buttons[1].SetActive(true);

        Rockets[2].SetActive(false);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(false);
        Buttons[5].SetActive(false);
        Buttons[6].SetActive(false);

        WeaponIndex = 1;

        Debug.Log("Rocket Active  : " + WeaponIndex);

        Buttons[0].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[3].SetActive(false);

        Buttons[4].SetActive(false);
        Rockets[5].SetActive(false);

        Rockets[6].SetActive(false);
    }
    public void RocketActive3()
    {
        Rockets[0].SetActive(false);

        Rockets[1].SetActive(false);
        Rockets[2].SetActive(true);
        Buttons[2].SetActive(true);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(false);
        Rockets[5].SetActive(false);

        Rockets[6].SetActive(false);
        Buttons[5].SetActive(false);
        Buttons[6].SetActive(false);


        WeaponIndex = 2;

        Debug.Log("Rocket Active  : " + WeaponIndex);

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
        Rockets[5].SetActive(false);

        Rockets[6].SetActive(false);
        WeaponIndex = 3;

        Debug.Log("Rocket Active  : " + WeaponIndex);

        Buttons[0].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[1].SetActive(false);

        Buttons[4].SetActive(false);
        Buttons[5].SetActive(false);
        Buttons[6].SetActive(false);
    }
    public void RocketActive5()
    {
        Rockets[0].SetActive(false);

        Rockets[1].SetActive(false);

        Rockets[2].SetActive(false);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(true);
        Buttons[4].SetActive(true);
        Rockets[5].SetActive(false);

        Rockets[6].SetActive(false);
        WeaponIndex = 4;

        Debug.Log("Rocket Active  : " + WeaponIndex);

        Buttons[0].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[1].SetActive(false);

        Buttons[3].SetActive(false);
        Buttons[5].SetActive(false);
        Buttons[6].SetActive(false);
    }
    public void RocketActive6()
    {
        Rockets[0].SetActive(false);

        Rockets[1].SetActive(false);

        Rockets[2].SetActive(false);

        Rockets[3].SetActive(false);

        Rockets[5].SetActive(true);

        Rockets[4].SetActive(false);

        Rockets[6].SetActive(false);
        Buttons[5].SetActive(true);
        WeaponIndex = 5;

        Debug.Log("Rocket Active  : " + WeaponIndex);

        Buttons[0].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[1].SetActive(false);

        Buttons[3].SetActive(false);

        Buttons[4].SetActive(false);
        Buttons[6].SetActive(false);
    }
    public void RocketActive7()
    {
        Rockets[0].SetActive(false);

        Rockets[1].SetActive(false);

        Rockets[2].SetActive(false);

        Rockets[3].SetActive(false);

        Rockets[4].SetActive(false);
        Rockets[5].SetActive(false);

        Rockets[6].SetActive(true);
        Buttons[6].SetActive(true);
        WeaponIndex = 6;

        Debug.Log("Rocket Active  : " + WeaponIndex);

        Buttons[0].SetActive(false);

        Buttons[2].SetActive(false);

        Buttons[1].SetActive(false);

        Buttons[3].SetActive(false);

        Buttons[4].SetActive(false);
        Buttons[5].SetActive(false);
    }

    /// <summary>
    /// Saves ButtonNumber as the chosen weapon, hides the lock at that same index and fires the
    /// "Selected" trigger; if the stored balance is negative, the Dialogue object is shown instead.
    /// Nothing is charged.
    /// </summary>
    public void OnButtonSelected(int ButtonNumber)
    {

        if (PlayerPrefs.GetInt("SavedCoins") >= 0)
        {
            WeaponIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;

            PlayerPrefs.SetInt("weaponIndex", ButtonNumber);
            // Lock is indexed by the button number here, whereas the purchase methods use the
            // fixed slots 2 and 3.
            Lock[ButtonNumber].SetActive(false);
            Anim1.SetTrigger("Selected");
            Debug.Log("I am in recket selection");

        }
        else
        {
            Dialogue.SetActive(true);
        }
    }
    /// <summary>
    /// Buys special weapon 1 for 10500 coins, tracked by "specialweapon1Bought" and Lock[2]. Once
    /// owned, a later call only reselects it.
    /// </summary>
    public void specialRocket1(int ButtonNumber)
    {
        if (!SpecialWeapon1Bought)
        {
            // Example: 11000 coins passes the check and leaves 500 after the debit. 10499 coins
            // opens the coins-finished dialogue and changes nothing.
            if (PlayerPrefs.GetInt("SavedCoins") >= 10500)
            {

                WeaponIndex = ButtonNumber;
                ButtonIndex = ButtonNumber;
                // The selection, the ownership flag and the debit are all saved inside this
                // branch, so after a reload Awake finds the weapon owned, unlocked and selected.
                PlayerPrefs.SetInt("weaponIndex", ButtonNumber);

                PlayerPrefs.SetInt("specialweapon1Bought", 1);
                SpecialWeapon1Bought = true;
                Lock[2].SetActive(false);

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
            // Already owned: only the index is stored, at no cost.
            WeaponIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;
            PlayerPrefs.SetInt("weaponIndex", ButtonNumber);
        }
    }
    /// <summary>
    /// Hides the dialogue that opens when a special weapon costs more than the saved balance.
    /// </summary>
    public void CoinFinishDialogueClose()
    {
        CoinsFinishDialogue.SetActive(false);
    }
    /// <summary>
    /// Same flow as specialRocket1 for special weapon 2, at 9500 coins, using
    /// "specialweapon2Bought" and Lock[3].
    /// </summary>
    public void specialWeapon2(int ButtonNumber)
    {
        if (!SpecialWeapon2Bought)
        {

            // For example, 20000 coins passes this check and 10500 remain afterwards.
            if (PlayerPrefs.GetInt("SavedCoins") >= 9500)
            {


                WeaponIndex = ButtonNumber;
                ButtonIndex = ButtonNumber;
                PlayerPrefs.SetInt("weaponIndex", ButtonNumber);

                PlayerPrefs.SetInt("specialweapon2Bought", 1);
                SpecialWeapon2Bought = true;
                Lock[3].SetActive(false);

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
            WeaponIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;
            PlayerPrefs.SetInt("weaponIndex", ButtonNumber);
        }
    }

    /// <summary>
    /// Returns to the "Preloader_Home" scene by name; Unity can only load it if it is in the build
    /// settings.
    /// </summary>
    public void SwitchScene()
    {
        SceneManager.LoadScene("Preloader_Home");
    }
}
