/*
 * Sets up a menu at startup. It shows player 1, builds one level button per sprite in
 * Resources/Levels, and builds one player button per sprite in Resources/Player. Each level button
 * loads the scene named like its sprite. Each player button switches which entry of players is
 * active through selectPlayer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShopMenu : MonoBehaviour
{
    public GameObject levelButtonPrefab;
    public GameObject levelButtonContainer;
    public GameObject shopButtonPrefab;
    public GameObject shopButtonContainer;

    public GameObject[] players;

    private void Awake()
    {
       
    }

    private void Start()
    {
        selectPlayer(1);
        // Sprite names double as scene names, so each sprite in Levels must match a scene in the
        // build.
        Sprite[] thumbnail = Resources.LoadAll<Sprite>("Levels");
        foreach (Sprite sprite in thumbnail)
        {
            GameObject theButton = Instantiate(levelButtonPrefab);
            theButton.GetComponent<Image>().sprite = sprite;
            theButton.transform.SetParent(levelButtonContainer.transform, false);
            string sceneName = sprite.name;
            theButton.GetComponent<Button>().onClick.AddListener(() => {

                LoadLevel(sceneName);
            });
        }
        int i = 1;
        Sprite[] shopthumbnail = Resources.LoadAll<Sprite>("Player");
        foreach (Sprite shopsprite in shopthumbnail)
        {
            GameObject shopButton = Instantiate(shopButtonPrefab);
            shopButton.GetComponent<Image>().sprite = shopsprite;
            shopButton.transform.SetParent(shopButtonContainer.transform, false);
            // i is incremented before it is copied, so the first player button selects index 2 and
            // the second selects index 3. The copy into index gives each listener its own value
            // rather than the loop's final count.
            i++;
            int index = i;

            shopButton.GetComponent<Button>().onClick.AddListener(() => {

                selectPlayer(index);
            });
        }
    }
    void LoadLevel(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Turns the main camera to face the given menu's position.
    /// </summary>
    public void LookAtMenu(Transform menuTransform)
    {
        Camera.main.transform.LookAt(menuTransform.position);

    }
    /// <summary>
    /// Activates players[index] and deactivates up to two neighbours on each side, skipping any
    /// that fall outside the array. Example: index 3 in an array of five hides entries 1, 2 and 4;
    /// entry 5 does not exist, and entry 0 keeps its state.
    /// </summary>
    void selectPlayer(int index)
    {
        Debug.Log("Index" + index);
        players[index].SetActive(true);
        if ((index - 1) >= 0)
        {
            players[index - 1].SetActive(false);
        }
        if ((index + 1) < players.Length)
        {
            players[index + 1].SetActive(false);
        }
        if ((index - 2) >= 0)
        {
            players[index - 2].SetActive(false);
        }
        if ((index + 2) < players.Length)
        {
            players[index + 2].SetActive(false);
        }
    }
   
}
