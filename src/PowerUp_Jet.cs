/*
 * Same pickup flow as the fly pickup: it passes its flags to PowerUpManager.ActivatePowerup, plays
 * the pickup effect and shows CoinLinePlane after 0.2 seconds.
 */
using UnityEngine;

public class PowerUp_Jet : MonoBehaviour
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
    public GameObject CoinLinePlane;
    /// <summary>
    /// Static, so it is shared by all instances and reset to false each time one starts.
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

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            thePowerUpManager.ActivatePowerup(Action1_Speed,Action2_Score,Action3_Magnet,Action4_Fly,Action5_SurferBoard,Action6_Bird,Action7_Skate,Action8_Jet, powerupLength);
            playermotor.playPowerUpEffect();
            // The method is looked up by name, so this string must match CLPActive.
            Invoke("CLPActive", 0.2f);
        }
        // Any collider entering the trigger deactivates the pickup.
        this.gameObject.SetActive(false);
    }
    public void CLPActive()
    {
        CoinLinePlane.gameObject.SetActive(true);
    }
}
