using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ToggleScene : MonoBehaviour
{
    int DeathHappened = 1;
    public Text coinText;
    void awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rereads the coins every frame, so changes made elsewhere show without a refresh call.
        coinText.text = PlayerPrefs.GetInt("SavedCoins").ToString();
    }
    public void play()
    {
        // Stored as 1 before the game scene loads; the scene name must match the build exactly.
        PlayerPrefs.SetInt("deathHappened", DeathHappened);
        SceneManager.LoadScene("Game - Bug");
    }

    private void OnEnable()
    {

    }

}
