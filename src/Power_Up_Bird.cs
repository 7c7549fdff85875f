/*
 * A bird pickup. On player contact it chooses one of four bird variants for the player and
 * activates power-ups from its inspector flags; unlike the other pickups, it plays no pickup
 * effect.
 */
using UnityEngine;

public class Power_Up_Bird : MonoBehaviour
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
    private AudioManager audiomanager;
    public float powerupLength;
    private PowerUpManager thePowerUpManager;

    // Start is called before the first frame update
    void Start()
    {
        playermotor = FindObjectOfType<PlayerMotor>();
        thePowerUpManager = FindObjectOfType<PowerUpManager>();
        audiomanager = FindObjectOfType<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // The int overload of Random.Range excludes the upper bound, so birdIndex is 0 to 3.
            // It is set before activation starts the bird block.
            playermotor.birdIndex = Random.Range(0, 4);
            thePowerUpManager.ActivatePowerup(Action1_Speed, Action2_Score, Action3_Magnet, Action4_Fly, Action5_SurferBoard, Action6_Bird, Action7_Skate, Action8_Jet, powerupLength);
        }
        this.gameObject.SetActive(false);
    }
}
