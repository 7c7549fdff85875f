/*
 * Manages a shop whose unlocked items are stored as bits in an int mask. Awake records this
 * instance, then labels each shop button either as unlocked or with its price. selectionMenu opens
 * an item that is already unlocked, or buys one if the saved coin balance covers its price, then
 * shows that item's panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectionMenu : MonoBehaviour
{
    float coinScore;
    float coins;
    float totalCoins;
    public Transform shopContainer;
    public Transform shopbuttonContainer;
    /// <summary>
    /// Bit n set means item n is unlocked; the starting value 1 unlocks only item 0.
    /// </summary>
    private int unlockshopItems = 1;

    public List<int> ItemPrices;
    int SavedRocketIndex;
    public static SelectionMenu Instance { get; set; }
    private void Awake()
    {
        Instance = this;
        setShopMenu();
    }
    void setShopMenu()
    {
        int i = 0;
        foreach (Transform child in shopbuttonContainer)
        {
            // ItemPrices is indexed by the button's position, so it needs at least one entry per
            // button child.
            if ((unlockshopItems & (1 << i)) == (1 << i))
            {
                Debug.Log("in rocket index  " + SavedRocketIndex);

                child.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                child.GetChild(1).GetComponentInChildren<Text>().text = ItemPrices[i].ToString();
            }
            i++;
        }
    }
    public void selectionMenu(int index)
    {
        totalCoins = PlayerPrefs.GetInt("SavedCoins");
        // Button index n maps to panel n-1 in shopContainer; item 0 has no panel.
        if ((unlockshopItems & (1 << index)) == (1 << index))
        {

            foreach (Transform child in shopContainer)
            {
                child.gameObject.SetActive(false);

            }

            // Index 0 leaves every panel hidden.
            if (index == 0)
            {
                return;
            }
            shopContainer.transform.GetChild(index - 1).gameObject.SetActive(true);


        }

        else if (totalCoins >= ItemPrices[index])
        {


            // The price comes off totalCoins, the balance read from SavedCoins at the start of
            // this call.
            totalCoins -= ItemPrices[index];
            // This branch runs only when the bit is clear, so adding equals setting it: for index
            // 2, 1<<2 is 4 and a mask of 1 becomes 5.
            unlockshopItems += (1 << index);

            foreach (Transform child in shopContainer)
            {
                child.gameObject.SetActive(false);

            }
            if (index == 0)
            {
                return;
            }
            shopContainer.transform.GetChild(index - 1).gameObject.SetActive(true);
            SavedRocketIndex = (index - 1);
            // Hides the price overlay (child 1) on the newly bought button, as setShopMenu does
            // for items unlocked from the start.
            shopbuttonContainer.transform.GetChild(index).GetChild(1).gameObject.SetActive(false);
        }
    }



}
