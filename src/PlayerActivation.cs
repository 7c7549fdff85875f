/*
 * Activates the Players entry at the saved "playerIndex", defaulting to 1 and saving that default
 * when no key exists.
 */
using UnityEngine;

public class PlayerActivation : MonoBehaviour
{
    public GameObject[] Players;
    /// <summary>
    /// This default is used and stored only when the key is absent.
    /// </summary>
    int playerIndex = 1;

    private void Awake()
  {
   if( PlayerPrefs.HasKey("playerIndex"))
   {
            playerIndex = PlayerPrefs.GetInt("playerIndex");
            Players[playerIndex].SetActive(true);
            Debug.Log("PLayer Index : " + playerIndex);
   }
    else
        {
            PlayerPrefs.SetInt("playerIndex", playerIndex);
            Players[playerIndex].SetActive(true);
        }

        
  }
    void Start()
    {
    }
}
