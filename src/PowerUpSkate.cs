/*
 * A collectible that, when the player touches it, passes its inspector-set flags and length to
 * PowerUpManager.ActivatePowerup and plays the player's pickup effect.
 */
using UnityEngine;

public class PowerUpSkate : MonoBehaviour
{
    public bool Action1_Speed;
    public bool Action2_Score;
    public bool Action3_Magnet;
    public bool Action4_Fly;
    public bool Action5_SurferBoard;
    public bool Action6_Bird;
    public bool Action7_Skate;
    public bool Action8_Jet;
    public float powerupLength;
    /// <summary>
    /// Static, so every instance shares it, and it is reset to false whenever any one of them
    /// starts.
    /// </summary>
    public static bool isMagnet;
    private PowerUpManager thePowerUpManager;
    private PlayerMotor playermotor;

    // Start is called before the first frame update
    void Start()
    {
        thePowerUpManager = FindObjectOfType<PowerUpManager>();
        playermotor = FindObjectOfType<PlayerMotor>();
        isMagnet = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            thePowerUpManager.ActivatePowerup(Action1_Speed,Action2_Score,Action3_Magnet,Action4_Fly,Action5_SurferBoard,Action6_Bird,Action7_Skate,Action8_Jet, powerupLength);
            playermotor.playPowerUpEffect();
        }
        // Runs for any collider, not only the player, so anything that enters the trigger
        // deactivates the pickup.
        this.gameObject.SetActive(false);
        
    }
    
}
