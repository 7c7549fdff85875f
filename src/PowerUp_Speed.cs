/*
 * A pickup that passes its flags and a length defaulting to 5 seconds to
 * PowerUpManager.ActivatePowerup when the player touches it, then plays the pickup effect.
 */
using UnityEngine;

public class PowerUp_Speed : MonoBehaviour
{
    public bool Action1_Speed;
    public bool Action2_Score;
    public bool Action3_Magnet;
    public bool Action4_Fly;
    public bool Action5_SurferBoard;
    public bool Action6_Bird;
    public bool Action7_Skate;
    public bool Action8_Jet;
    private PlayerMotor playermotor;
    private PowerUpManager thePowerUpManager;
    public float powerupLength = 5f;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("I am started");
        playermotor = FindObjectOfType<PlayerMotor>();
        thePowerUpManager = FindObjectOfType<PowerUpManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void updatePowerupLength()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Logged for every collider before the tag check. The pickup is deactivated whatever
        // entered the trigger, even when no power-up is granted.
        Debug.Log("Collided");
        if (other.tag == "Player")
        {
            thePowerUpManager.ActivatePowerup(Action1_Speed,Action2_Score,Action3_Magnet,Action4_Fly,Action5_SurferBoard,Action6_Bird,Action7_Skate,Action8_Jet, powerupLength);
            playermotor.playPowerUpEffect();
        }
        this.gameObject.SetActive(false);
    }


}
