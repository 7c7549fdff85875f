/*
 * Handles what happens after a death: it either shows ads and goes back to the GameStart scene, or
 * restarts the run in place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using UnityEngine.Advertisements;

public class Relive : MonoBehaviour
{
    private PlayerMotor motor;
    private GameManager gamemanager;
    private GameObject starmen;
    private UnityAdManager admob;
    // Start is called before the first frame update
    void Awake()
    {

    }
    void Start()
    {
        motor = FindObjectOfType<PlayerMotor>();
        gamemanager = FindObjectOfType<GameManager>();
        admob = FindObjectOfType<UnityAdManager>();

    }
    /// <summary>
    /// Removes the banner and requests the rewarded video, then loads GameStart straight away in
    /// the same call.
    /// </summary>
    public void SceneAfterDeath()
    {
        admob.Destroybanner();
        admob.ShowRewardBasedVideo();
        SceneManager.LoadScene("GameStart");
    }
    /// <summary>
    /// Restarts the run in place by marking the game as started and telling the player motor to run
    /// again.
    /// </summary>
    void fivesec()
    {
        Debug.Log("I am Alive in dontdestroy");
        gamemanager.isGameStarted = true;
        motor.StartRunning();
    }
}
