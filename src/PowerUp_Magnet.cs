/*
 * A pickup that, when the player enters its trigger, hands its eight inspector flags and duration
 * to the power-up manager, plays the player's power-up effect, then hides itself.
 */
using UnityEngine;

public class PowerUp_Magnet : MonoBehaviour
{
    public bool Action1_Speed;
    public bool Action2_Score;
    public bool Action3_Magnet;
    public bool Action4_Fly;
    public bool Action5_SurferBoard;
    public bool Action6_Bird;
    public bool Action7_Skate;
    public bool Action8_Jet;

    PlayerMotor playermotor;
    public float powerupLength;
    /// <summary>
    /// Static, so every magnet pickup shares one value, and each pickup's Start resets it to false.
    /// </summary>
    public static bool isMagnet;

    private PowerUpManager thePowerUpManager;
    // Start is called before the first frame update
    void Start()
    {
        playermotor = FindObjectOfType<PlayerMotor>();
        thePowerUpManager = FindObjectOfType<PowerUpManager>();
        isMagnet = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("i am in magnet powerup");
        if (other.tag == "Player")
        {
            thePowerUpManager.ActivatePowerup(Action1_Speed, Action2_Score, Action3_Magnet, Action4_Fly, Action5_SurferBoard, Action6_Bird, Action7_Skate, Action8_Jet, powerupLength);
            playermotor.playPowerUpEffect();

        }
        // Runs for any collider, so the pickup disappears even when something other than the
        // player touches it.
        gameObject.SetActive(false);
    }
}
