/*
 * Blinks this object's Light at random intervals once the selected player character comes within
 * range after the game starts. Start reads the saved playerIndex, storing 0 if none exists, and
 * looks up the mover object for that index. Update then checks the distance every frame and, on
 * first approach, launches a coroutine that toggles the light forever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlickeringLight : MonoBehaviour
{
    public float distanceFlicker = 40.0f;
    Light FlickerLight;
    float minWaitTme = 0.1f;
    float maxWaitTime = 0.5f;
    public bool shouldFlicker;
    public static FlickeringLight Instance { get; set; }

    Transform Player1;
    Transform Player2;
    int playerIndex;
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        FlickerLight = GetComponent<Light>();
        if (PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex = PlayerPrefs.GetInt("playerIndex");
        }
        else
        {
            // Saves the default 0 so later reads of playerIndex find the same choice.
            PlayerPrefs.SetInt("playerIndex", playerIndex);
        }
        if (playerIndex == 0)
        {
            Player1 = GameObject.Find("Move1").GetComponent<Transform>();
        }
        // Only the transform for the chosen index is looked up; the other stays null.
        if (playerIndex == 1)
        {
            Player2 = GameObject.Find("Move2").GetComponent<Transform>();
        }
    }



    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.isGameStarted)
        {
            // playerIndex is tested first so the && never reads the null transform. The flashing
            // starts once, the first frame the player is near.
            if (playerIndex == 0 && !shouldFlicker && Vector3.Distance(transform.position, Player1.position) < distanceFlicker)
            {
                shouldFlicker = true;
                StartCoroutine(Flashing());
            }
            if (playerIndex == 1 && !shouldFlicker && Vector3.Distance(transform.position, Player2.position) < distanceFlicker)
            {
                shouldFlicker = true;
                StartCoroutine(Flashing());
            }
        }
    }
    IEnumerator Flashing()
    {
        while (true)
        {
            // Float Random.Range includes both ends, so each on or off phase lasts 0.1 to 0.5
            // seconds.
            yield return new WaitForSeconds(Random.Range(minWaitTme, maxWaitTime));
            FlickerLight.enabled = !FlickerLight.enabled;
        }

    }
}
