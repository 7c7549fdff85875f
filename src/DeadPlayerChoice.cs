using UnityEngine;

public class DeadPlayerChoice : MonoBehaviour
{
    public GameObject[] Players;
    private int DeadIndex;

    // Start is called before the first frame update
    void Start()
    {
        // GetInt yields 0 when playerIndex was never saved; it must index Players.
        DeadIndex = PlayerPrefs.GetInt("playerIndex");
        Players[DeadIndex].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
