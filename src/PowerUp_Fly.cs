/*
 * A pickup that activates power-ups through PowerUpManager from its inspector flags and shows the
 * CoinLinePlane object 0.2 seconds after the player collects it.
 */
using UnityEngine;

public class PowerUp_Fly : MonoBehaviour
{
    /// <summary>
    /// Holds whichever instance started last, so with several of these pickups in a scene it refers
    /// to only one of them.
    /// </summary>
    public static PowerUp_Fly Instance { set; get; }

    public bool Action1_Speed;
    public bool Action2_Score;
    public bool Action3_Magnet;
    public bool Action4_Fly;
    public bool Action5_SurferBoard;
    public float powerupLength;
    public bool Action6_Bird;
    public bool Action7_Skate;
    public bool Action8_Jet;
    private PlayerMotor playermotor;
    private PowerUpManager thePowerUpManager;
    public GameObject CoinLinePlane;

    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        playermotor = FindObjectOfType<PlayerMotor>();
        thePowerUpManager = FindObjectOfType<PowerUpManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            thePowerUpManager.ActivatePowerup(Action1_Speed, Action2_Score, Action3_Magnet, Action4_Fly, Action5_SurferBoard, Action6_Bird, Action7_Skate, Action8_Jet, powerupLength);
            playermotor.playPowerUpEffect();
            // Invoke finds CLPActive by its name string, so renaming that method stops the coin
            // plane from appearing.
            Invoke("CLPActive", 0.2f);
        }
        // Runs for any collider, not only the player.
        this.gameObject.SetActive(false);
    }
    public void CLPActive()
    {
        CoinLinePlane.gameObject.SetActive(true);
    }
}
