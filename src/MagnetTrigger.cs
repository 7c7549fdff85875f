/*
 * Pulls this object toward the selected player character while a magnet effect is active. Awake
 * reads the selected index from the "playerIndex" PlayerPrefs key, storing 0 when the key is
 * absent. It then caches the Transform of the scene object named "Move" plus index+1 in the one
 * matching PlayerN field. Each frame, Update checks that the game has started and the magnet flag
 * is set, and if that cached player is within 35 units, it steps this object up to 1.5 units
 * toward it. Awake must run before Update so that the field Update reads is set.
 */
using UnityEngine;
public class MagnetTrigger : MonoBehaviour
{
    /// <summary>
    /// Each PlayerN field holds the Transform for index N-1. Awake assigns only the one matching
    /// playerIndex and Update reads only that same one, so the rest stay null.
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
    /// The selected character index, which matches a field only from 0 to 14. Any other value
    /// leaves every PlayerN null and makes Update move nothing.
    /// </summary>
    int playerIndex = 0;


    /// <summary>
    /// Looks up the player Transform once at load, so Update does no scene search each frame.
    /// </summary>
    void Awake()
    {
        // Both this class and PlayerActivation write the key only when it is absent, but with
        // different defaults (0 here, 1 there). When no key is saved, whichever Awake runs first
        // fixes the stored value.
        if (PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex = PlayerPrefs.GetInt("playerIndex");
        }
        else
        {
            PlayerPrefs.SetInt("playerIndex", playerIndex);
        }

        // The object name is one above the index: index 0 finds "Move1" and index 14 finds
        // "Move15". GameObject.Find searches only active objects and returns null when none
        // matches, and GetComponent then throws here.
        if(playerIndex == 0)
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
    }
    /// <summary>
    /// Runs every frame, and the step is a fixed 1.5 units per call, not scaled by Time.deltaTime,
    /// so the pull speed follows the frame rate.
    /// </summary>
    void Update()
    {
        // Both conditions are static state read every frame, and while either is false the object
        // stays where it is.
        if (GameManager.Instance.isGameStarted && PowerUp_Magnet.isMagnet)
        {

            // Only one of these blocks can match, since each compares playerIndex to a different
            // constant and uses the field Awake filled for that value.
            if (playerIndex == 0)
            {
                // Example: at 40 units away nothing happens, at 10 units the object ends this
                // frame 8.5 units away, and at 1 unit MoveTowards stops exactly on the player
                // instead of overshooting.
                if (Vector3.Distance(transform.position, Player1.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player1.position, 1.5f);
                    
                }
            }
            if (playerIndex == 1)
            {
                if (Vector3.Distance(transform.position, Player2.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player2.position, 1.5f);
                }
            }
            if (playerIndex == 2)
            {
                if (Vector3.Distance(transform.position, Player3.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player3.position, 1.5f);
                }

            }
            if (playerIndex == 3)
            {
                if (Vector3.Distance(transform.position, Player4.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player4.position, 1.5f);

                }
            }
            if (playerIndex == 4)
            {
                if (Vector3.Distance(transform.position, Player5.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player5.position, 1.5f);
                }
            }
            if (playerIndex == 5)
            {
                if (Vector3.Distance(transform.position, Player6.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player6.position, 1.5f);
             
                }
            }
            if (playerIndex == 6)
            {
                if (Vector3.Distance(transform.position, Player7.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player7.position, 1.5f);
                   
                }
            }
            // Each remaining block repeats the same 35-unit radius and 1.5-unit step, so changing
            // the pull means editing every block.
            if (playerIndex == 7)
            {
                if (Vector3.Distance(transform.position, Player8.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player8.position, 1.5f);
                }
            }
            if (playerIndex == 8)
            {
                if (Vector3.Distance(transform.position, Player9.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player9.position, 1.5f);
                    
                }
            }
            if (playerIndex == 9)
            {
                if (Vector3.Distance(transform.position, Player10.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player10.position, 1.5f);
                    
                }
            }
            if (playerIndex == 10)
            {
                if (Vector3.Distance(transform.position, Player11.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player11.position, 1.5f);
                    
                }
            }
            if (playerIndex == 11)
            {
                if (Vector3.Distance(transform.position, Player12.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player12.position, 1.5f);
                }
            }
            if (playerIndex == 12)
            {
                if (Vector3.Distance(transform.position, Player13.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player13.position, 1.5f);
                }
            }
            if (playerIndex == 13)
            {
                if (Vector3.Distance(transform.position, Player14.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player14.position, 1.5f);
                }
            }
            // This last case handles index 14, using Player15, the highest index Awake handles.
            if (playerIndex == 14)
            {
                if (Vector3.Distance(transform.position, Player15.position) < 35f)
                {
                    // Move towards the target
                    transform.position = Vector3.MoveTowards(transform.position, Player15.position, 1.5f);
                }
            }
        }
    }
}
