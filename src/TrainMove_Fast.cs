/*
 * Drives an object along a looped list of waypoints once a start flag shared by every instance is
 * raised and the locally chosen player marker is close enough. Start reads the player slot from
 * PlayerPrefs and resolves only that slot's marker. Update then steps toward Bumper[current] and
 * advances current on arrival. The flag can be raised by this object's trigger, by Moveit, or by
 * other scripts such as TriggerBus and TriggerTrain, and every in-range frame also schedules
 * Deactivate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Moves this object toward a waypoint once the shared MoveTrainFast flag is set and the chosen
/// player is within range. It deactivates itself 12 seconds after it first moves.
/// </summary>
public class TrainMove_Fast : MonoBehaviour
{
    /// <summary>
    /// Waypoints visited in array order, wrapping back to the first. It must hold at least one
    /// element, because Update indexes it and uses its length as a modulus on every flagged frame.
    /// </summary>
    public Transform[] Bumper;   
    /// <summary>
    /// Index into Bumper of the waypoint being approached. It starts at 0 and changes only through
    /// the wrap-around step in Update, so it stays in range while Bumper keeps its size.
    /// </summary>
    int current;
    Rigidbody rb;
    private Collider col;
    /// <summary>
    /// When set, for example from the Inspector, the next Update deactivates the object. The rest
    /// of that Update still runs, but later frames do not.
    /// </summary>
    public bool shouldDie;

    /// <summary>
    /// There is one field per player slot. Start fills only the one numbered playerIndex + 1, so
    /// the other fields stay null and Update never reads them.
    /// </summary>
    private Transform Player1;
    private Transform Player2;
    private Transform Player3;
    private Transform Player4;
    private Transform Player5;
    private Transform Player6;
    private Transform Player7;
    private Transform Player8;
    private Transform Player9;
    private Transform Player10;
    private Transform Player11;
    private Transform Player12;
    private Transform Player13;
    private Transform Player14;
    private Transform Player15;



    /// <summary>
    /// Units per second passed to MoveTowards. At 20 units per second and a 0.02 s frame, the
    /// object moves at most 0.4 units per frame.
    /// </summary>
    private float speed = 20f;        
    /// <summary>
    /// Holds the most recently started instance. With several of these in a scene, each Start
    /// overwrites it.
    /// </summary>
    public static TrainMove_Fast Instance { get; set; }
    private PlayerMotor motor;
    /// <summary>
    /// Static, so one value is shared by every TrainMove_Fast and setting it true starts them all.
    /// Within this class only Moveit(false) lowers it. As a C# static, it also keeps its value when
    /// a scene is reloaded.
    /// </summary>
    public static bool MoveTrainFast{get;set;}
    public bool deadLock { get; set; }

    /// <summary>
    /// Distance in world units under which the chosen player marker lets the object move. The
    /// comparison is strict, so at exactly 150 the object stays still.
    /// </summary>
    private float playerDistance=150f;
    /// <summary>
    /// Player slot read from PlayerPrefs. Values 0 to 14 select Move1 to Move15. Any other value
    /// makes every branch in Update false, so the object never moves.
    /// </summary>
    private int playerIndex;
    void Start()
    {
         Instance = this;
        // If no slot is stored yet, playerIndex still holds its default of 0. The else branch
        // stores that 0, and the object follows Move1.
        if(PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex=PlayerPrefs.GetInt("playerIndex");
        }
         else
        {
            PlayerPrefs.SetInt("playerIndex",playerIndex);
        }
        // Each check resolves the one marker this slot needs. The scene must contain an active
        // object with that exact name, because GameObject.Find returns null otherwise and the
        // GetComponent call on it would throw.
        if(playerIndex==0)
        {
            Player1=GameObject.Find("Move1").GetComponent<Transform>();
        }
        if(playerIndex==1)
        {
            Player2=GameObject.Find("Move2").GetComponent<Transform>();
        }
        if(playerIndex==2)
        {
            Player3=GameObject.Find("Move3").GetComponent<Transform>();
        }
        if(playerIndex==3)
        {
            Player4=GameObject.Find("Move4").GetComponent<Transform>();
        }
        if(playerIndex==4)
        {
            Player5=GameObject.Find("Move5").GetComponent<Transform>();
        }
        if(playerIndex==5)
        {
            Player6=GameObject.Find("Move6").GetComponent<Transform>();
        }
        if(playerIndex==6)
        {
            Player7=GameObject.Find("Move7").GetComponent<Transform>();
        }
        if(playerIndex==7)
        {
            Player8=GameObject.Find("Move8").GetComponent<Transform>();
        }
        if(playerIndex==8)
        {
            Player9=GameObject.Find("Move9").GetComponent<Transform>();
        }
        if(playerIndex==9)
        {
            Player10=GameObject.Find("Move10").GetComponent<Transform>();
        }
        if(playerIndex==10)
        {
            Player11=GameObject.Find("Move11").GetComponent<Transform>();
        }
        if(playerIndex==11)
        {
            Player12=GameObject.Find("Move12").GetComponent<Transform>();
        }
        if(playerIndex==12)
        {
            Player13=GameObject.Find("Move13").GetComponent<Transform>();
        }
        if(playerIndex==13)
        {
            Player14=GameObject.Find("Move14").GetComponent<Transform>();
        }
        if(playerIndex==14)
        {
            Player15=GameObject.Find("Move15").GetComponent<Transform>();
        }
        

        deadLock = false;
        foreach (Transform child in transform)
        {
            if (child.name == "Start")
            {
                Collider collider = child.GetComponent<Collider>();
            }
        }

    }

    /// <summary>
    /// Runs once per frame while the object is active. The order is the shouldDie check, then
    /// movement, then the arrival test. So a frame that lands on a waypoint already aims at the
    /// next one on the following frame.
    /// </summary>
    void Update()
    {
        
        if(shouldDie==true)
        {
            gameObject.SetActive(false);
        }
        // Everything below depends on the shared flag. While it is false, the object neither moves
        // nor advances current.
        if(MoveTrainFast==true)
        {
            // Each frame in range schedules another Deactivate call. The first one fires 12 seconds
            // after the first frame in range, so the object disappears on that schedule however
            // long it stays in range.
            if(playerIndex==0 && Vector3.Distance(transform.position,Player1.position)<playerDistance)
        {
            // MoveTowards never overshoots. From 10 units away at 0.4 units per frame, the object
            // lands exactly on the waypoint after 25 frames, which is what lets the equality test
            // below succeed.
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==1 && Vector3.Distance(transform.position,Player2.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==2 && Vector3.Distance(transform.position,Player3.position)< playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==3 && Vector3.Distance(transform.position,Player4.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==4 && Vector3.Distance(transform.position,Player5.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==5 && Vector3.Distance(transform.position,Player6.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==6 && Vector3.Distance(transform.position,Player7.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==7 && Vector3.Distance(transform.position,Player8.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==8 && Vector3.Distance(transform.position,Player9.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==9 && Vector3.Distance(transform.position,Player10.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==10 && Vector3.Distance(transform.position,Player11.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==11 && Vector3.Distance(transform.position,Player12.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==12 && Vector3.Distance(transform.position,Player13.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        if(playerIndex==13 && Vector3.Distance(transform.position,Player14.position) < playerDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
        }
        // Same test as the other slots, written as nested ifs, with the same result.
        if(playerIndex==14)
        {
            if(Vector3.Distance(transform.position,Player15.position) < playerDistance)
            {
                transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                Invoke("Deactivate",12);
            }
        }
        
        // Runs on every flagged frame, including frames where the player is out of range and
        // nothing moved. Unity's Vector3 equality allows a tiny tolerance, so floating-point drift
        // after MoveTowards still counts as arrival.
        if(transform.position==Bumper[current].position)
        {
            // On arrival, moves to the next waypoint and wraps back to the first one. For example,
            // with 3 waypoints, 2 becomes 0.
            current = (current + 1) % Bumper.Length;      
        }
       
        }
        
    }
    /// <summary>
    /// Called by name from Update's Invoke calls. Hiding the object stops its Update calls until
    /// something activates it again.
    /// </summary>
    void Deactivate()
    {
        gameObject.SetActive(false);


    }
    /// <summary>
    /// Any collider entering logs a message, but only one tagged Player raises the flag. That
    /// starts every TrainMove_Fast in the scene, not just this one.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("I am in move train");
        if (other.tag == "Player")
        {
            MoveTrainFast = true;
        }
    }
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "player")
        {
        }
    }

    /// <summary>
    /// Public switch for the shared flag. Passing false pauses every instance from its next frame,
    /// but Deactivate calls already scheduled with Invoke still fire.
    /// </summary>
    public void Moveit(bool check){
        MoveTrainFast = check;
        Debug.Log("I am in move train");
    }
}
