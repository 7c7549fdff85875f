/*
 * Shows one hover car model and its matching button at a time, restores the last choice from
 * PlayerPrefs, and lets the player unlock two special hovers for 9500 saved coins each. The chosen
 * index lives in HoverIndex and in the "hoverIndex" key. The HoverActive methods change only what
 * is visible and HoverIndex, while OnButtonSelected and the specialHover methods write the key.
 * Update reads HoverIndex every frame to toggle HoverBridge, and the bought flags saved as 1 are
 * read back in Awake to hide the Lock overlays.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoverCarSelection : MonoBehaviour
{
    public GameObject[] Hovers;
    public GameObject[] Buttons;
    /// <summary>
    /// Starts at 0, so a first run with no saved key selects and stores the first hover.
    /// </summary>
    int HoverIndex = 0;
    int ButtonIndex;

    public GameObject[] Lock;
    public GameObject Dialogue;
    public GameObject HoverDialogue;
    bool SpecialHover1Bought;
    bool SpecialHover2Bought;
    int Specialhover1Value;
    int Specialhover2Value;
    public Text ShopCoinText;
    float totalCoins;
    public Animator Anim1;
    public GameObject HoverBridge;
    public GameObject CoinsFinishDialogue;

    bool isGift = false;

 


    private void Awake()
    {
     // Hovers and Buttons are indexed in parallel, so both arrays need an entry at the saved
     // index.
     if (PlayerPrefs.HasKey("hoverIndex"))
     {
          HoverIndex = PlayerPrefs.GetInt("hoverIndex");
          Hovers[PlayerPrefs.GetInt("hoverIndex")].SetActive(true);
          Buttons[PlayerPrefs.GetInt("hoverIndex")].SetActive(true); 
            
     } else
        {
            // Writing the default here means later reads of "hoverIndex" find a stored value.
            PlayerPrefs.SetInt("hoverIndex" , HoverIndex);
            Hovers[PlayerPrefs.GetInt("hoverIndex")].SetActive(true);
            Buttons[PlayerPrefs.GetInt("hoverIndex")].SetActive(true);
        }

        //Special Hover 

        Specialhover1Value = PlayerPrefs.GetInt("specialHover1Bought");
        // GetInt gives 0 for a missing key, so only a stored 1 counts as bought and hides Lock[0].
        if (Specialhover1Value==1)
        {
            SpecialHover1Bought = true;
            Lock[0].SetActive(false);
        }

        

        Specialhover2Value = PlayerPrefs.GetInt("specialHover2Bought");
        // Same check for the second special hover, which pairs with Lock[1].
        if (Specialhover2Value == 1)
        {
            SpecialHover2Bought = true;
            Lock[1].SetActive(false);
        }

       
    }
    void Start()
    {
        // The balance is read once here from "SavedCoins"; ToString("0") shows a whole number,
        // such as 12000.
        GameManager.Instance.isGameStarted = false;
        totalCoins = PlayerPrefs.GetInt("SavedCoins");
        ShopCoinText.text = totalCoins.ToString("0");

      
    }

    void Update()
    {
        // Indices 1 and 3 show the bridge. After HoverActive2 sets 1, the next frame turns it on,
        // and HoverActive3 (index 2) turns it off again.
        if(HoverIndex==1 || HoverIndex == 3)
        {
            HoverBridge.SetActive(true);
        } else
        {
            HoverBridge.SetActive(false);
        }
            
    }

    /// <summary>
    /// Each HoverActiveN sets index N-1, turns on that entry in Hovers and Buttons and turns off
    /// the rest, so each array needs exactly five entries. It does not write the saved key.
    /// </summary>
    public void HoverActive1()
    {
        Hovers[0].SetActive(true);
        

        Buttons[0].SetActive(true);

        Hovers[1].SetActive(false);
        Hovers[2].SetActive(false);
        Hovers[3].SetActive(false);
        Hovers[4].SetActive(false);
        HoverIndex = 0;


        Buttons[1].SetActive(false);
        Buttons[2].SetActive(false);
        Buttons[3].SetActive(false);
        Buttons[4].SetActive(false);

        Debug.Log("Player Active  : " + HoverIndex);
       
    }

    public void HoverActive2()
    {
        Hovers[0].SetActive(false);
        
        Hovers[1].SetActive(true);
        

        Buttons[1].SetActive(true);

        Hovers[2].SetActive(false);
        Hovers[3].SetActive(false);
        Hovers[4].SetActive(false);
        HoverIndex = 1;
        Debug.Log("Player Active  : " + HoverIndex);
        Buttons[0].SetActive(false);
        Buttons[2].SetActive(false);
        Buttons[3].SetActive(false);
        Buttons[4].SetActive(false);

    }

    public void HoverActive3()
    {
        Hovers[0].SetActive(false);
        Hovers[1].SetActive(false);

        Hovers[2].SetActive(true);

        Hovers[3].SetActive(false);
        Hovers[4].SetActive(false);
        Buttons[2].SetActive(true);
        HoverIndex = 2;

        Debug.Log("Player Active  : " + HoverIndex);

        Buttons[0].SetActive(false);
        Buttons[1].SetActive(false);
        Buttons[3].SetActive(false);
        Buttons[4].SetActive(false);
    }

    public void HoverActive4()
    {
        Hovers[0].SetActive(false);
        Hovers[1].SetActive(false);
        Hovers[2].SetActive(false);
       
        Hovers[3].SetActive(true);

        Hovers[4].SetActive(false);
        HoverIndex = 3;

        Debug.Log("Player Active  : " + HoverIndex);

        Buttons[0].SetActive(false);
        Buttons[2].SetActive(false);
        Buttons[1].SetActive(false);
        Buttons[4].SetActive(false);
        Buttons[3].SetActive(true);
    }

    public void HoverActive5()
    {
        Hovers[0].SetActive(false);
        Hovers[1].SetActive(false);
        Hovers[2].SetActive(false);
        Hovers[3].SetActive(false);
 
        Hovers[4].SetActive(true);
        HoverIndex = 4;

        Debug.Log("Player Active  : " + HoverIndex);

        Buttons[0].SetActive(false);
        Buttons[2].SetActive(false);
        Buttons[1].SetActive(false);
        Buttons[3].SetActive(false);

        Buttons[4].SetActive(true);
    }


    /// <summary>
    /// Commits the selection by storing ButtonNumber both in memory and under "hoverIndex", then
    /// fires the "Selected" trigger on Anim1.
    /// </summary>
    public void OnButtonSelected(int ButtonNumber)
    {
        if(PlayerPrefs.GetInt("SavedCoins") >= 0)
        {
            Debug.Log("Button Number" + ButtonNumber);
            HoverIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;
            PlayerPrefs.SetInt("hoverIndex", ButtonNumber);
            this.Anim1.SetTrigger("Selected");
        } 

    }


    public void CoinFinishDialogueClose()
    {
        CoinsFinishDialogue.SetActive(false);
    }

    /// <summary>
    /// There are three outcomes. An already bought hover is just selected; one the player can
    /// afford, or that has the gift flag set, is unlocked, saved and selected; otherwise
    /// CoinsFinishDialogue opens.
    /// </summary>
    public void specialHover1(int ButtonNumber)
    {
        if (!SpecialHover1Bought)
        {
            if (PlayerPrefs.GetInt("SavedCoins") >= 9500 || PlayerPrefs.GetInt("isGift")==1)
            {
                HoverIndex = ButtonNumber;
                ButtonIndex = ButtonNumber;
                PlayerPrefs.SetInt("hoverIndex", ButtonNumber);
                PlayerPrefs.SetInt("specialHover1Bought", 1);
                SpecialHover1Bought = true;
                Lock[0].SetActive(false);
                // Only a non-gift unlock is charged. For example, 10000 coins leaves 500 saved and
                // shown, while a gift unlock keeps the coins and opens the dialogue.
                if(PlayerPrefs.GetInt("isGift")==0)
                {
                    PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") - 9500);
                    ShopCoinText.text = PlayerPrefs.GetInt("SavedCoins").ToString("0");
                } else
                {
                    CoinsFinishDialogue.SetActive(true);
                    Debug.Log(HoverIndex);
                }
               
            } else
            {
                CoinsFinishDialogue.SetActive(true);
            }
        } else
        {
            HoverIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;
            PlayerPrefs.SetInt("hoverIndex", ButtonNumber);
        }
        
    }

    public void specialHover2(int ButtonNumber )
    {
        if (!SpecialHover2Bought)
        {
            // Works like specialHover1 but has no gift path, so the 9500 coins must be available.
            if (PlayerPrefs.GetInt("SavedCoins") >= 9500)
            {
                HoverIndex = ButtonNumber;
                ButtonIndex = ButtonNumber;
                PlayerPrefs.SetInt("hoverIndex", ButtonNumber);
                PlayerPrefs.SetInt("specialHover2Bought", 1);
                SpecialHover2Bought = true;
                Lock[1].SetActive(false);
                PlayerPrefs.SetInt("SavedCoins", PlayerPrefs.GetInt("SavedCoins") - 9500);
                ShopCoinText.text = PlayerPrefs.GetInt("SavedCoins").ToString("0");
            }
            else
            {
                CoinsFinishDialogue.SetActive(true);
            }
        } else
        {
            HoverIndex = ButtonNumber;
            ButtonIndex = ButtonNumber;
            PlayerPrefs.SetInt("hoverIndex", ButtonNumber);
        }
    }
    public void SwitchScene()
    {
        // The scene is loaded by name, so "Preloader_Home" must be included in the build's scene
        // list.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Preloader_Home");

    }
}
