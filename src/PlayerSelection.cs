using UnityEngine;

/// <summary>
/// Character shop. The special characters are unlocked by paid purchases (IAPManager); each one
/// unlocked is saved for good under its own key and chosen under "playerIndex", the key the run
/// reads. Lock[0] belongs to specialPlayer, Lock[1] to specialPlayer1, and so on.
/// </summary>
public class PlayerSelection : MonoBehaviour
{
    public static PlayerSelection Instance { set; get; }

    public GameObject[] Lock;

    private void Awake()
    {
        Instance = this;
        for (int special = 0; special < Lock.Length; special++)
        {
            if (PlayerPrefs.GetInt(BoughtKey(special)) == 1)
            {
                Lock[special].SetActive(false);
            }
        }
    }

    public void specialPlayer(int ButtonNumber)
    {
        UnlockSpecial(0, ButtonNumber);
    }

    public void specialPlayer1(int ButtonNumber)
    {
        UnlockSpecial(1, ButtonNumber);
    }

    public void specialPlayer2(int ButtonNumber)
    {
        UnlockSpecial(2, ButtonNumber);
    }

    public void specialPlayer3(int ButtonNumber)
    {
        UnlockSpecial(3, ButtonNumber);
    }

    public void specialPlayer4(int ButtonNumber)
    {
        UnlockSpecial(4, ButtonNumber);
    }

    public void specialPlayer5(int ButtonNumber)
    {
        UnlockSpecial(5, ButtonNumber);
    }

    public void specialPlayer6(int ButtonNumber)
    {
        UnlockSpecial(6, ButtonNumber);
    }

    public void specialPlayer7(int ButtonNumber)
    {
        UnlockSpecial(7, ButtonNumber);
    }

    public void specialPlayer8(int ButtonNumber)
    {
        UnlockSpecial(8, ButtonNumber);
    }

    public void specialPlayer9(int ButtonNumber)
    {
        UnlockSpecial(9, ButtonNumber);
    }

    void UnlockSpecial(int special, int ButtonNumber)
    {
        PlayerPrefs.SetInt(BoughtKey(special), 1);
        Lock[special].SetActive(false);
        PlayerPrefs.SetInt("playerIndex", ButtonNumber);
        Debug.Log("Special player unlocked  : " + ButtonNumber);
    }

    static string BoughtKey(int special)
    {
        // specialPlayer is bought with BoughtPlayer1, so its key is "specialPlayer1Bought".
        return "specialPlayer" + (special + 1) + "Bought";
    }
}
