/*
 * A pickup that, on contact with the Player-tagged collider, forwards its eight flags and length
 * to PowerUpManager.ActivatePowerup and plays the pickup effect. Which power-up it grants depends
 * only on the flags set in the inspector.
 */
using UnityEngine;

public class PowerUp_AutoPilot : MonoBehaviour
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
    public float powerupLength;
    private PowerUpManager thePowerUpManager;

    // Start is called before the first frame update
    void Start()
    {

        playermotor = FindObjectOfType<PlayerMotor>();
        thePowerUpManager = FindObjectOfType<PowerUpManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        // The tag check gates activation only; the deactivation below happens for every collider
        // that enters.
        if (other.tag == "Player")
        {
            thePowerUpManager.ActivatePowerup(Action1_Speed, Action2_Score, Action3_Magnet, Action4_Fly,Action5_SurferBoard,Action6_Bird,Action7_Skate,Action8_Jet, powerupLength);
            playermotor.playPowerUpEffect();
        }
        this.gameObject.SetActive(false);
    }
}
