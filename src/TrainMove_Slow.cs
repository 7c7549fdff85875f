/*
 * Follows the same waypoint logic as TrainMove_Fast, but with its own shared flag, a speed of 9
 * and a 60-unit radius. Start maps the stored player slot to one marker named Move1 to Move15.
 * Update moves only while MoveTrainSlow is set and that marker is within range, queueing
 * Deactivate as it goes. Raising the flag, here or from another script such as TriggerBus or
 * TriggerTrain, sets off every instance together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TrainMove_Slow : MonoBehaviour
{
    /// <summary>
    /// Loop of target points. Because Update indexes it and divides by its length whenever the flag
    /// is up, an empty array cannot be used.
    /// </summary>
    public Transform[] Bumper;   
    /// <summary>
    /// Index of the current target in Bumper. It starts at 0 and is advanced only on arrival, with
    /// wrap-around.
    /// </summary>
    int current;
    Rigidbody rb;
    private Collider col;
    /// <summary>
    /// If set, the next Update hides the object. The remainder of that frame's Update still
    /// executes.
    /// </summary>
    public bool shouldDie;

    /// <summary>
    /// Only the field matching playerIndex is assigned in Start. For example, a stored index of 4
    /// fills Player5 and leaves the rest null.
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
    /// At 9 units per second, covering 45 units takes 5 seconds, which is less than the 12-second
    /// Deactivate delay.
    /// </summary>
    private float speed = 9f;  
    /// <summary>
    /// Overwritten by every instance's Start, so it refers to whichever started last.
    /// </summary>
    public static TrainMove_Slow Instance { get; set; }
    private PlayerMotor motor;
    public bool deadLock { get; set; }
    /// <summary>
    /// Shared by all TrainMove_Slow objects and separate from TrainMove_Fast's flag. Other scripts
    /// such as TriggerBus and TriggerTrain set it directly.
    /// </summary>
    public static bool MoveTrainSlow{get;set;}
    /// <summary>
    /// Strict radius: a marker 59.9 units away allows movement, and one at 60 does not.
    /// </summary>
    private float playerDistance=60f;

    /// <summary>
    /// Slot from PlayerPrefs. Only 0 to 14 match a branch in Update, so any other stored value
    /// leaves the object idle.
    /// </summary>
    private int playerIndex;
    void Start()
    {
         Instance = this;
        // Reads the stored slot when one exists. Otherwise it saves the default 0, so later reads
        // agree with it.
        if(PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex=PlayerPrefs.GetInt("playerIndex");
        }
         else
        {
            PlayerPrefs.SetInt("playerIndex",playerIndex);
        }
        // Needs an active scene object with the matching name, such as Move1 for slot 0. Otherwise
        // GameObject.Find yields null and GetComponent throws.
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
    /// Once per frame: first the shouldDie check, then movement gated on the flag and the distance,
    /// then the arrival step.
    /// </summary>
    void Update()
    {
        
        if(shouldDie==true)
        {
            gameObject.SetActive(false);
        }
        // With the flag down, nothing below runs, including the waypoint advance.
        if(MoveTrainSlow==true)
        {
            if(playerIndex==0 && Vector3.Distance(transform.position,Player1.position)<playerDistance)
            {
            // At 9 units per second and a 0.02 s frame, this step is at most 0.18 units.
            // MoveTowards stops exactly on the waypoint rather than passing it.
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            // Each call queues one more Deactivate 12 seconds ahead, so deactivation follows 12
            // seconds after the first frame in range.
            Invoke("Deactivate",12);
            }
            if(playerIndex==1 && Vector3.Distance(transform.position,Player2.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==2 && Vector3.Distance(transform.position,Player3.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==3 && Vector3.Distance(transform.position,Player4.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==4 && Vector3.Distance(transform.position,Player5.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==5 && Vector3.Distance(transform.position,Player6.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==6 && Vector3.Distance(transform.position,Player7.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==7 && Vector3.Distance(transform.position,Player8.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==8 && Vector3.Distance(transform.position,Player9.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==9 && Vector3.Distance(transform.position,Player10.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==10 && Vector3.Distance(transform.position,Player11.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==11 && Vector3.Distance(transform.position,Player12.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==12 && Vector3.Distance(transform.position,Player13.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            if(playerIndex==13 && Vector3.Distance(transform.position,Player14.position)<playerDistance)
            {
            transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
            Invoke("Deactivate",12);
            }
            // Equivalent to the combined conditions above, split into two ifs.
            if(playerIndex==14)
            {
                if(Vector3.Distance(transform.position,Player15.position)<playerDistance)
                {
               transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                Invoke("Deactivate",12);
                }
            }
        
        
           
            
        // Evaluated even when the player is out of range, so a stationary object sitting on a
        // waypoint still moves on to the next index. Unity's Vector3 comparison allows a tiny
        // tolerance.
        if(transform.position==Bumper[current].position)
        {
            // On arrival, moves to the next waypoint; modulo keeps current inside Bumper. For
            // example, with 4 waypoints, 3 becomes 0.
            current = (current + 1) % Bumper.Length;      
        }
        }
       
        
    }
    /// <summary>
    /// Called by name through Invoke, so the name must match the Invoke strings.
    /// </summary>
    void Deactivate()
    {
        gameObject.SetActive(false);


    }
    /// <summary>
    /// Logs for every collider, but only a Player tag starts the slow trains, and it starts all of
    /// them.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("I am in move train");
        if (other.tag == "Player")
        {
            MoveTrainSlow = true;
        }
    }
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "player")
        {
        }
    }

    /// <summary>
    /// Sets the shared flag for every instance. Passing false halts movement, but Deactivate calls
    /// already queued still run.
    /// </summary>
    public void Moveit(bool check){
        MoveTrainSlow = check;
        Debug.Log("I am in move train");
    }
}
