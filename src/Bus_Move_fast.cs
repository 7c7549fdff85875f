/*
 * Drives a vehicle along a looping list of waypoint transforms at 16 units per second once a
 * Player-tagged collider has entered its trigger, as long as the character picked by the saved
 * playerIndex is within 200 units. Start looks that character up by name as Move1 to Move15.
 * Update moves toward the current Bumper entry, steps to the next entry on arrival and queues
 * deactivation. MoveBus is static, so the trigger and Moveit switch every instance at once.
 */
using UnityEngine;

public class Bus_Move_fast : MonoBehaviour
{
    /// <summary>
    /// Overwritten by each instance's Start, so it refers to the last bus initialised.
    /// </summary>
    public static Bus_Move_fast Instance { get; set; }
    /// <summary>
    /// Shared flag: it is set by OnTriggerEnter or Moveit and read by every instance's Update.
    /// Because it is static, it keeps its value across scene loads in the same run.
    /// </summary>
    public static bool MoveBus { get; set; }
    /// <summary>
    /// The waypoint route runs in array order and loops back to index 0. The array must hold at
    /// least one entry before MoveBus is set.
    /// </summary>
    public Transform[] Bumper;
    /// <summary>
    /// Update scales this by Time.deltaTime, so it is in units per second: about 0.27 units per
    /// frame at 60 fps.
    /// </summary>
    private float speed = 16f;
    /// <summary>
    /// Only the PlayerN matching playerIndex gets assigned in Start; the other fourteen remain null
    /// and are never read.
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
    /// Read from PlayerPrefs in Start; it is 0 when the key is missing.
    /// </summary>
    private int playerIndex;
    /// <summary>
    /// Current waypoint index; it changes only when the bus reaches Bumper[current].
    /// </summary>
    private int current;
    private Rigidbody rb;
    private PlayerMotor motor;
    private Collider col;
    /// <summary>
    /// Checked first in Update; when true, the object is hidden on that frame.
    /// </summary>
    public bool shouldDie;
    public bool deadLock { get; set; }


    /// <summary>
    /// Maximum distance to the selected character at which the bus keeps moving.
    /// </summary>
    private float playerDistance = 200f;


    // Start is called before the first frame update
    void Start()
    {
        Instance = this;

        // When playerIndex has never been saved, the default 0 is stored so this key exists for
        // other readers.
        if (PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex = PlayerPrefs.GetInt("playerIndex");
        }
        else
        {
            PlayerPrefs.SetInt("playerIndex", playerIndex);
        }

        // Name lookups run only for the selected index. A missing object makes Find return null
        // and GetComponent throw, which aborts the rest of Start.
        if (playerIndex == 0)
        {
            Player1 = GameObject.Find("Move1").GetComponent<Transform>();
        }
        if (playerIndex == 1)
        {
            Player2 = GameObject.Find("Move2").GetComponent<Transform>();
        }
        if (playerIndex == 2)
        {
            Player3 = GameObject.Find("Move3").GetComponent<Transform>();
        }
        if (playerIndex == 3)
        {
            Player4 = GameObject.Find("Move4").GetComponent<Transform>();
        }
        if (playerIndex == 4)
        {
            Player5 = GameObject.Find("Move5").GetComponent<Transform>();
        }
        if (playerIndex == 5)
        {
            Player6 = GameObject.Find("Move6").GetComponent<Transform>();
        }
        if (playerIndex == 6)
        {
            Player7 = GameObject.Find("Move7").GetComponent<Transform>();
        }
        if (playerIndex == 7)
        {
            Player8 = GameObject.Find("Move8").GetComponent<Transform>();
        }
        if (playerIndex == 8)
        {
            Player9 = GameObject.Find("Move9").GetComponent<Transform>();
        }
        if (playerIndex == 9)
        {
            Player10 = GameObject.Find("Move10").GetComponent<Transform>();
        }
        if (playerIndex == 10)
        {
            Player11 = GameObject.Find("Move11").GetComponent<Transform>();
        }
        if (playerIndex == 11)
        {
            Player12 = GameObject.Find("Move12").GetComponent<Transform>();
        }
        if (playerIndex == 12)
        {
            Player13 = GameObject.Find("Move13").GetComponent<Transform>();
        }
        if (playerIndex == 13)
        {
            Player14 = GameObject.Find("Move14").GetComponent<Transform>();
        }
        if (playerIndex == 14)
        {
            Player15 = GameObject.Find("Move15").GetComponent<Transform>();
        }




        deadLock = false;

        foreach (Transform trans in transform)
        {
            if (trans.name == "Start")
            {
                Collider startCollider = trans.GetComponent<Collider>();
            }
        }
        

    }

    // Update is called once per frame
    void Update()
    {
        if (shouldDie)
        {
            // Deactivation does not return from Update, so the MoveBus block can still run once
            // this frame.
            gameObject.SetActive(false);
        }

        if (MoveBus)
        {

            // There is one branch per possible playerIndex value. The branches are identical
            // except for which PlayerN field is measured.
            if (playerIndex == 0)
            {
                // Example: at 180 units the bus advances; at 210 it holds position until the
                // distance drops below 200 or MoveBus is cleared.
                if (Vector3.Distance(transform.position, Player1.position) < playerDistance)
                {
                    // The step is capped at the remaining distance, so the bus stops on the
                    // waypoint instead of overshooting it.
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    // This call is re-queued on every frame the bus moves. The earliest queued
                    // call hides the bus 12 seconds after its first movement.
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 1)
            {
                if (Vector3.Distance(transform.position, Player2.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 2)
            {
                if (Vector3.Distance(transform.position, Player3.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 3)
            {
                if (Vector3.Distance(transform.position, Player4.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 4)
            {
                if (Vector3.Distance(transform.position, Player5.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 5)
            {
                if (Vector3.Distance(transform.position, Player6.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 6)
            {
                if (Vector3.Distance(transform.position, Player7.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 7)
            {
                if (Vector3.Distance(transform.position, Player8.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 8)
            {
                if (Vector3.Distance(transform.position, Player9.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 9)
            {
                if (Vector3.Distance(transform.position, Player10.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 10)
            {
                if (Vector3.Distance(transform.position, Player11.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 11)
            {
                if (Vector3.Distance(transform.position, Player12.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 12)
            {
                if (Vector3.Distance(transform.position, Player13.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            if (playerIndex == 13)
            {
                if (Vector3.Distance(transform.position, Player14.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }


            // This is the final case. Saved indices outside 0 to 14 fall through every branch and
            // the bus stays put, though the arrival check still runs.
            if (playerIndex == 14)
            {
                if (Vector3.Distance(transform.position, Player15.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }
            // Unity's Vector3 equality uses a small tolerance, so a position reached by
            // MoveTowards counts as arrival.
            if (transform.position == Bumper[current].position)
            {
                // On arrival, moves to the next waypoint and wraps to 0 after the last one, e.g.
                // with 3 bumpers: 0, 1, 2, 0. An empty Bumper array throws DivideByZeroException
                // here.
                current = (current + 1) % Bumper.Length;
            }
        }
    }

    /// <summary>
    /// Invoked by name from Update; it hides the bus rather than destroying it.
    /// </summary>
    void Deactivate()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Any Player-tagged collider entering this trigger starts every Bus_Move_fast instance, since
    /// MoveBus is shared.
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
    /// Writes check straight into the shared flag, so true restarts all fast buses and false halts
    /// them from their next Update.
    /// </summary>
    public void Moveit(bool check)
    {
        MoveBus = check;
        Debug.Log("I am in move train"); 
    }
    

    }
