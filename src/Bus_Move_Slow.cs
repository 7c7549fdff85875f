/*
 * Moves a vehicle along a loop of waypoint transforms once any Player-tagged collider enters its
 * trigger, but only while it is within 200 units of the character object chosen by the saved
 * playerIndex. Start resolves that one character transform by name (Move1 to Move15). Update then
 * steps toward Bumper[current], advances the index on arrival and schedules a deactivation. The
 * start flag MoveBusSlow is static, so one trigger hit sets every instance moving, and Moveit
 * clears it for all of them.
 */
using UnityEngine;

public class Bus_Move_Slow : MonoBehaviour
{
    /// <summary>
    /// Points at whichever instance ran Start last, so with several buses in a scene the earlier
    /// ones are not reachable through it.
    /// </summary>
    public static Bus_Move_Slow Instance { get; set; }
    /// <summary>
    /// Waypoints are visited in array order and then repeated from the first. The array must hold
    /// at least one entry once MoveBusSlow is set, since Update indexes into it.
    /// </summary>
    public Transform[] Bumper;
    /// <summary>
    /// Index into Bumper of the waypoint being approached; it starts at 0 and changes only on
    /// arrival.
    /// </summary>
    private int current;
    private Rigidbody rb;
    private PlayerMotor motor;
    private Collider col;
    /// <summary>
    /// When true, the next Update hides the object.
    /// </summary>
    public bool shouldDie;
    /// <summary>
    /// Only the one of Player1 to Player15 that matches playerIndex is ever assigned; the rest stay
    /// null.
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

    private int playerIndex;
    /// <summary>
    /// This is in units per second, because Update scales it by Time.deltaTime; at 60 fps that is
    /// 0.2 units per frame.
    /// </summary>
    private float speed = 12f;
    public bool deadLock { get; set; }

    /// <summary>
    /// Range gate: the bus moves only while the selected character is closer than this.
    /// </summary>
    private float playerDistance = 200f;

    /// <summary>
    /// Being static, the flag is shared by all instances and keeps its value across scene loads
    /// within the same run until something resets it.
    /// </summary>
    public static bool MoveBusSlow { get; set; }


    // Start is called before the first frame update
    void Start()
    {
        Instance = this;

        // A missing key leaves playerIndex at its default of 0 and writes that 0 back, so later
        // readers of the key see the same value.
        if (PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex = PlayerPrefs.GetInt("playerIndex");
        }
        else
        {
            PlayerPrefs.SetInt("playerIndex", playerIndex);
        }

        // Each branch looks up the character object by name. If no object has that name, Find
        // returns null and GetComponent throws, which stops the rest of Start.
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
            // SetActive(false) does not end this method, so the movement code below can still run
            // once in the same frame.
            gameObject.SetActive(false);
        }

        if (MoveBusSlow)
        {

            // There is one branch per saved playerIndex. Each compares the distance to its own
            // PlayerN and differs from the others only in which field it reads.
            if (playerIndex == 0)
            {
                // Example: a bus 150 units from the character passes the 200 check and moves; at
                // 250 units it waits without advancing.
                if (Vector3.Distance(transform.position, Player1.position) < playerDistance)
                {
                    // MoveTowards never overshoots, so the final step lands on the waypoint and
                    // the arrival check below can succeed.
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    // This call is queued again on each moving frame. The first queued call fires
                    // 12 seconds after the bus first moved and hides it.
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


            // This is the last case. A saved index outside 0 to 14 matches no branch, so the bus
            // never moves, while the waypoint check below still runs.
            if (playerIndex == 14)
            {
                if (Vector3.Distance(transform.position, Player15.position) < playerDistance)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Bumper[current].position, speed * Time.deltaTime);
                    Invoke("Deactivate", 12f);
                }
            }
            // Vector3 == compares with a small tolerance rather than exact float equality, so
            // positions set by MoveTowards count as arrived.
            if (transform.position == Bumper[current].position)
            {
                // On arrival, cycles through the waypoints with wrap-around, e.g. 4 bumpers gives
                // 0, 1, 2, 3, 0. An empty array throws DivideByZeroException.
                current = (current + 1) % Bumper.Length;
            }
        }
    }

    /// <summary>
    /// Target of the Invoke calls in Update, resolved by name when each call fires.
    /// </summary>
    void Deactivate()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Any Player-tagged collider entering this bus's trigger starts all Bus_Move_Slow instances,
    /// not just this one.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("I am in move train");
        if (other.tag == "Player")
        {

            MoveBusSlow = true;

        }

    }
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "player")
        {
            
        }
    }
    /// <summary>
    /// Clears the shared flag for every instance whatever check holds, so all slow buses stop
    /// stepping on their next Update.
    /// </summary>
    public void Moveit(bool check)
    {
        MoveBusSlow = false;
        Debug.Log("I am in move train");
    }
}
