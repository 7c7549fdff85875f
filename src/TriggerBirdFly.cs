/*
 * Moves this object toward one waypoint when its own MoveBus flag is set and the stored player
 * marker, Move1 or Move2, is within 100 units. Unlike the train scripts, the flag is per instance,
 * and current stays fixed while moving. While idle, Update cycles current through Bumper every
 * frame. Each moving frame schedules Deactivate after 6 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TriggerBirdFly : MonoBehaviour
{
    public Transform[] Bumper;   
    int current;
    Rigidbody rb;
    private Collider col;
    private Transform Player;
    public bool shouldDie;
    /// <summary>
    /// Instance field, not static, so only this object's trigger or Moveit starts it.
    /// </summary>
    public bool MoveBus;

    private Transform Player1;
    private Transform Player2;

    /// <summary>
    /// Only 0 and 1 are handled. Any other slot leaves the object idle even with MoveBus set.
    /// </summary>
    private int playerIndex;

    private float speed = 6f;  
    public static TriggerBirdFly Instance { get; set; }
    private PlayerMotor motor;
    public bool deadLock { get; set; }
    private float playerDistance=100f;

    void Start()
    {
         Instance = this;
        if(PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex=PlayerPrefs.GetInt("playerIndex");
        }
         else
        {
            PlayerPrefs.SetInt("playerIndex",playerIndex);
        }
        if(playerIndex==0)
        {
            Player1=GameObject.Find("Move1").GetComponent<Transform>();
        }
        if(playerIndex==1)
        {
            Player2=GameObject.Find("Move2").GetComponent<Transform>();
        }
        
        deadLock = false;
        // Requires an active object named Player in the scene.
        Player=GameObject.Find("Player").GetComponent<Transform>();
        foreach (Transform child in transform)
        {
            if (child.name == "Start")
            {
                Collider collider = child.GetComponent<Collider>();
            }
        }
    }

    void Update()
    {
        
        if(shouldDie==true)
        {
            gameObject.SetActive(false);
        }
        if(MoveBus==true)
        {
            if(playerIndex==0 && Vector3.Distance(transform.position,Player1.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",6);
            }
            if(playerIndex==1)
            {
                // Logs every frame while moving for slot 1.
                Debug.Log("MoveBusSlow:"+Player2);
                if(Vector3.Distance(transform.position,Player2.position)<playerDistance)
                {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",6);
                }
            }
        }
        else
        {
            // While idle, current advances every frame, so the starting target depends on the
            // frame count. For example, with 3 waypoints, after 7 frames current is 7 % 3 = 1.
            // Bumper must not be empty.
            current = (current + 1) % Bumper.Length;      
        }
        
    }
    void Deactivate()
    {
        gameObject.SetActive(false);


    }
    /// <summary>
    /// Only a collider tagged Player sets this instance's MoveBus.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("I am in move train");
        if (other.tag == "Player")
        {
            MoveBus = true;
        }
    }
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "player")
        {
        }
    }

    /// <summary>
    /// Sets this instance's flag directly. Passing false returns it to the idle cycle.
    /// </summary>
    public void Moveit(bool check){
        MoveBus = check;
        Debug.Log("I am in move train");
    }
}
