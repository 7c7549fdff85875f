/*
 * Shows the character and rocket models saved as playerIndex and rocketIndex in PlayerPrefs and
 * hides the other choices. Start reads both keys and passes them to PlayerSelection and
 * RocketSelection, which can also be called later to switch the visible model.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoiceUpdater : MonoBehaviour
{

    public GameObject[] Players;

    public GameObject[] Rockets;

    public GameObject[] Hovers; 

    private int RocketIndex;

    private int PlayerIndex;

    private int HoverIndex;

    private void Awake()
    {
        // GetInt returns 0 for a missing key, so the first character and the first rocket are
        // shown by default.
        PlayerIndex = PlayerPrefs.GetInt("playerIndex");
        RocketIndex = PlayerPrefs.GetInt("rocketIndex");
    }


    // Start is called before the first frame update
    void Start()
    {

        // The keys are read again here, so a value saved by another script's Awake that runs after
        // this one still takes effect.
        PlayerIndex = PlayerPrefs.GetInt("playerIndex");
        RocketIndex = PlayerPrefs.GetInt("rocketIndex");


        PlayerSelection(PlayerIndex);
        RocketSelection(RocketIndex);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Activates Players[index] and hides the rest of the first four entries. The array needs at
    /// least four elements. An index outside 0 to 3 leaves every object as it was, and elements
    /// past the fourth are never touched.
    /// </summary>
    public void PlayerSelection(int index)
    {
        if(index == 0)
        {
            Players[0].SetActive(true);
            Players[1].SetActive(false);
            Players[2].SetActive(false);
            Players[3].SetActive(false);

        }
        if(index == 1)
        {
            Players[0].SetActive(false);
            Players[1].SetActive(true);
            Players[2].SetActive(false);
            Players[3].SetActive(false);

        }
        if(index == 2)
        {
            Players[0].SetActive(false);
            Players[1].SetActive(false);
            Players[2].SetActive(true);
            Players[3].SetActive(false);

        }
        if (index == 3)
        {
            Players[0].SetActive(false);
            Players[1].SetActive(false);
            Players[2].SetActive(false);
            Players[3].SetActive(true);

        }
    }
    /// <summary>
    /// Uses the same pattern for Rockets: when index is in range, exactly one of entries 0 to 3 is
    /// active afterward.
    /// </summary>
    public void RocketSelection(int index)
    {
        if (index == 0)
        {
            Rockets[0].SetActive(true);
            Rockets[1].SetActive(false);
            Rockets[2].SetActive(false);
            Rockets[3].SetActive(false);

        }
        if (index == 1)
        {
            Rockets[0].SetActive(false);
            Rockets[1].SetActive(true);
            Rockets[2].SetActive(false);
            Rockets[3].SetActive(false);

        }
        if (index == 2)
        {
            Rockets[0].SetActive(false);
            Rockets[1].SetActive(false);
            Rockets[2].SetActive(true);
            Rockets[3].SetActive(false);

        }
        if (index == 3)
        {
            Rockets[0].SetActive(false);
            Rockets[1].SetActive(false);
            Rockets[2].SetActive(false);
            Rockets[3].SetActive(true);

        }
    }
}
