/*
 * Follows the character transform selected by the saved playerIndex, working in LateUpdate after
 * other scripts have moved it this frame. Start places the camera at the target plus Startoffset
 * and records its height. LateUpdate does nothing until IsMoving is set, then applies height rules
 * chosen by IsJumping and the target's height.
 */
using UnityEngine;

public class CameraMotor : MonoBehaviour
{
    public static CameraMotor Instance { get; set; }
    public bool IsJumping { get; set; }

    public Transform[] lookAt;

    private PlayerMotor motor;

    public Vector3 offset = new Vector3(0,5,-10);
    public Vector3 Startoffset = new Vector3(0, 5, -10);

    private Vector3 CurrentPosition;

    public Vector3 desiredPosition;

    public Vector3 rotation = new Vector3 (35,0,0);

    public bool dontinterfere;

    private int playerIndex;

    private float initialY;
    bool checkground;

    public bool IsMoving;

    public bool onVechicle { get; set; }


    // Start is called before the first frame update
    void Start()
    {
        dontinterfere = false;
        if (PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex = PlayerPrefs.GetInt("playerIndex");
        }
        else
        {
            PlayerPrefs.SetInt("playerIndex", playerIndex);
        }

        // playerIndex must be a valid index into lookAt, otherwise Start throws.
        transform.position = lookAt[playerIndex].position + Startoffset;

        motor = FindObjectOfType<PlayerMotor>();

        initialY = transform.position.y;



    }

    // Update is called once per frame

   
    void LateUpdate()
    {
        if (!IsMoving)
        {
            return;
        }

        // With the default offset of (0,5,-10), this aims at the target plus (0,2.5,-5).
        desiredPosition = lookAt[playerIndex].position + offset /2 ;

        CurrentPosition.y = transform.position.y;


        if (IsJumping && desiredPosition.y > 5.6f)
        {
            dontinterfere = true;
            Vector3 pos = desiredPosition;
            pos.y = initialY + 6f;

            // Vector3.Lerp clamps t to 1, so t values of 1.2 and 1.5 snap straight to the target;
            // only the 0.3 branch eases.
            transform.position = Vector3.Lerp(transform.position, pos, 1.2f);

            checkground = FindObjectOfType<PlayerMotor>().grounded;
            if (checkground)
            {

                transform.position = Vector3.Lerp(transform.position, desiredPosition, 1.2f);
                dontinterfere = false;

            }


            Debug.Log("CameraMotor  Jumping > 7: " + transform.position.y);

        }

        // This branch overlaps the one above. For a target height of 7, the camera first snaps to
        // initialY+6 and then moves 30% of the remaining way toward the desired position.
        if (IsJumping && desiredPosition.y < 9f )
        {
            Debug.Log("Moti");

            transform.position = Vector3.Lerp(transform.position, desiredPosition, 0.3f);
        }




        // dontinterfere stays true after a frame in the high branch that found no ground contact,
        // and that keeps this snap from running.
        if (IsJumping && desiredPosition.y < 5.5 && !dontinterfere)
        {
            Vector3 pos = desiredPosition;
            pos.y = initialY + 2.65f;

            transform.position = Vector3.Lerp(transform.position, pos, 1.5f);
        }




        if (!IsJumping)
        {
            transform.position = Vector3.Lerp(transform.position, desiredPosition, 1.2f);

            // Rotation eases 20% per frame toward the fixed angle, and only while not jumping.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(rotation), 0.2f);
        }
    }
}
