/*
 * Drives a three-lane runner with a CharacterController. While isRunning is set, each Update reads
 * swipes from MobileInput, steers toward the chosen lane's x offset, applies jump, slide or
 * gravity to a vertical velocity, and moves forward at a constant z speed. Collisions are routed
 * by tag to the crash, vehicle and effect handlers, and Crash and Relive toggle isRunning, which
 * gates all of Update. The public flight, hover and bird methods show gear picked by indices read
 * from PlayerPrefs in Start, and the grounded branch of Update hides the rockets again. Each slide
 * halves the controller's height and center, and a delayed Stop method doubles them back, so every
 * start needs exactly one matching stop.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PlayerMotor : MonoBehaviour
{
    /// <summary>
    /// Lerp factor for turning the forward vector toward the velocity. The powerup methods set it
    /// to 0, which freezes rotation, or to 10. Update puts it back to 0.1 on grounded frames below
    /// y 3.
    /// </summary>
    private float TURN_SPEED = 0.1f;

    /// <summary>
    /// Height that Fly and FlyJet ease toward 7.5. Update zeroes it on landing, so the next flight
    /// climbs from the ground.
    /// </summary>
    private float highAmt;

    private bool powerupActive;
    public GameObject[] Rockets;
    public GameObject[] Hovers;

    public GameObject MagnetHelmet;

    public GameObject[] Birds;

    public GameObject Burger;



    private float powerupLengthCounter = 10f;

    private float AdLoopTime = 120f;

    private int AdLoopLengthCounter = 5;
     public bool grounded;

    public GameObject[] BusStand;



    public static PlayerMotor Instance { set; get; }

    private bool iamdead;

    public ParticleSystem ReliveEffect;
    public ParticleSystem PowerUpEffect;
    public ParticleSystem DeathEffect;
    public ParticleSystem PowerUpRepeater;
    public Transform[] spawnPoints;

    private UnityAdManager Admob;

    GameObject safespawnner;

    public bool IsHovering { set; get; }
    public bool IsFlying { set; get; }
    public int birdIndex { set; get; }

    // Animation
    private Animator anim;

    // Movement
    private CharacterController controller;
    public float closeDistance = 10f;
    public float jumpForce = 5f;
    public float gravity = 10f;
    public bool isRunning = false;
    private float verticalVelocity;
    private int desiredLane = 1; // 0:left ,1:middle ,2:right
    /// <summary>
    /// World x offset per lane, so the lanes sit at x -2.5, 0 and 2.5. Relive matches spawn points
    /// against these exact values.
    /// </summary>
    private const float LANE_DISTANCE = 2.5f;

    // Speed
    public float speed = 30f;
    private AudioSource audimus;
    public float originalSpeed;

    private float speedIncreaseLastTick;
    public float speedIncreaseTime = 2.5f;
    public float speedIncreaseAmount = 0.1f;

    private Vector3 Checkpoint;
    private PlayerMotor motor;
    private Transform cp;
    /// <summary>
    /// The flight, hover and bird methods subtract one frame's delta from this and then reset it to
    /// 3.5.
    /// </summary>
    public float startTime;
    private Vector3 currentCheckpoint;

    public Vector3 moveVector;

    public bool isJumping;

    private CameraMotor cameramotor;
    private float cameraAxis;

    public bool onVehicle;

    private int jumpCount;
    private int jumpCountLim;

    private int slideCount;
    private int slideCountLim;

    private AudioManager audioManager;

    public Camera camera1;

    private int playerIndex;
    private int rocketIndex;

    int hoverIndex;
    int busstandindex;

    private bool SlidingActive = false;

    public Animator gameCanvas;

    public GameObject startMenu;
    public GameObject pauseButton;

    private void Awake()
    {
        Admob = FindObjectOfType<UnityAdManager>();
        controller = GetComponent<CharacterController>();
        anim = GetComponent<Animator>();
        motor = FindObjectOfType<PlayerMotor>();
        cameramotor = FindObjectOfType<CameraMotor>();
        audioManager = FindObjectOfType<AudioManager>();


    }

    void Start()
    {

        if (PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex = PlayerPrefs.GetInt("playerIndex");
        }
        else
        {
            // On first launch this stores the default 0, so later reads find the key.
            PlayerPrefs.SetInt("playerIndex", playerIndex);
        }

        // The int overload of Random.Range excludes its upper bound, so the index is 0 to 3 and
        // BusStand needs at least four entries.
        busstandindex = Random.Range(0, 4);
        BusStand[busstandindex].gameObject.SetActive(true);

        IsHovering = false;

         // GetInt returns 0 for a missing key, so gear index 0 is the default.
         hoverIndex = PlayerPrefs.GetInt("hoverIndex");
        rocketIndex = PlayerPrefs.GetInt("rocketIndex");

    }


    void Update()
    {
        // isRunning is false before StartRunning and after Crash. Returning here freezes input,
        // steering and gravity.
        if (!isRunning)
        {
            return;
        }

        if (Time.time - speedIncreaseLastTick > speedIncreaseTime)
        {
            speedIncreaseLastTick = Time.time;
        }

        if (MobileInput.Instance.SwipeLeft)
        {
            //  Animate to left lane
            anim.SetTrigger("LeftLane");
            audioManager.playJumpSwipe();

            // Move to the left lane
                       MoveLane(false);

        }

        if (MobileInput.Instance.SwipeRight)
        {
            anim.SetTrigger("RightLane");
            audioManager.playJumpSwipe();
            MoveLane(true);

        }
        // The target keeps the current z and has zero x, then shifts by the lane offset. The x gap
        // times speed gives a steering velocity that shrinks as the player closes in. For example,
        // going from x 0 to lane 2 at speed 30 starts at 2.5*30 = 75 and falls toward 0 near x
        // 2.5.
        Vector3 targetPosition = transform.position.z * Vector3.forward;
        if (desiredLane == 0)
        {
            targetPosition += Vector3.left * LANE_DISTANCE;
        }
        if (desiredLane == 2)
        {

            targetPosition += Vector3.right * LANE_DISTANCE;
        }
        moveVector = Vector3.zero;


        moveVector.x = (targetPosition - transform.position).x * speed;
        bool isGrounded = IsGrounded();
        anim.SetBool("Grounded", isGrounded);

        if (IsGrounded())
        {
            verticalVelocity = 0.01f;

            grounded = true;
            highAmt = 0;
            camera1.fieldOfView = 65f;

            FindObjectOfType<CameraMotor>().dontinterfere = false;

            FindObjectOfType<CameraMotor>().IsJumping = false;

            FindObjectOfType<CameraMotor>().onVechicle = false;



            // Landing ends flight and restores the base speed of 30.
            if (IsFlying)
            {
                speed = 30;
                IsFlying = false;
            }

            // These two checks mirror the rocket choice in Fly (1 or 3, otherwise 1) and FlyJet (0
            // or 2, otherwise 0). Whichever rocket either method could have shown is hidden on
            // each grounded frame.
            if (rocketIndex == 1 || rocketIndex == 3)
            {
                Rockets[rocketIndex].gameObject.SetActive(false);
            }
            else
            {
                Rockets[1].gameObject.SetActive(false);
            }

            if (rocketIndex == 0 || rocketIndex == 2)
            {
                Rockets[rocketIndex].gameObject.SetActive(false);
            }
            else
            {
                Rockets[0].gameObject.SetActive(false);
            }


            anim.SetTrigger("StartRunning");

            if (transform.position.y < 3)
            {
                TURN_SPEED = 0.1f;

            }



            // Jumps start only from the ground. Random.Range(0, 3) yields 0, 1 or 2, so "Jump"
            // plays for 0 or 2 (two times in three) and "Jump2" plays for 1.
            if (MobileInput.Instance.SwipeUp)
            {
                isJumping = true;

                if (!IsHovering)
                {
                    audioManager.playJumpSwipe();

                    jumpCountLim = Random.Range(0, 3);

                    Debug.Log(jumpCountLim);
                    if(jumpCountLim==0||jumpCountLim==2)
                    {

                        anim.SetTrigger("Jump");

                        verticalVelocity = jumpForce;

                        FindObjectOfType<CameraMotor>().IsJumping = true;
                    }

                    if(jumpCountLim==1)
                    {
                        anim.SetTrigger("Jump2");

                        verticalVelocity = jumpForce;

                        FindObjectOfType<CameraMotor>().IsJumping = true;
                    }

                    // isJumping is cleared within the same frame for normal jumps. It stays true
                    // only after a hover jump, until the next normal jump.
                    isJumping = false;


                }
                else
                {
                    anim.SetTrigger("Hover");
                }





                // This runs for hovering and normal jumps alike, so a hover jump also lifts the
                // player.
                verticalVelocity = jumpForce;

                FindObjectOfType<CameraMotor>().IsJumping = true;

            }
            else if (MobileInput.Instance.SwipeDown)
            {
                // While hovering, only this flag is set; Surfing and SurfingSkate read it to run a
                // hover slide instead.
                SlidingActive = true;
                if (IsHovering)
                {
                }
                else
                {

                    anim.SetBool("Sliding", true);


                    audioManager.playJumpSwipe();
                    // Halving both height and center y keeps the capsule bottom in place. For
                    // example, height 2 with center 1 has its bottom at 0; after halving, height 1
                    // with center 0.5 still has its bottom at 0. StopSliding undoes this one
                    // second later.
                    controller.height /= 2;
                    controller.center = new Vector3(controller.center.x, controller.center.y / 2, controller.center.z);
                    Invoke("StopSliding", 1);
                }

            }
        }
        else
        {
            // In the air, gravity lowers the vertical velocity per second of frame time. A down
            // swipe replaces it with a fast fall of -jumpForce.
            verticalVelocity -= (gravity * Time.deltaTime);

            grounded = false;

            if (MobileInput.Instance.SwipeDown)
            {
                verticalVelocity = -jumpForce;
            }
        }
        moveVector.y = verticalVelocity;
        moveVector.z = speed;

        // Move takes a displacement, not a velocity, hence the scaling by deltaTime.
        controller.Move(moveVector * Time.deltaTime);

        Vector3 dir = controller.velocity;

        if (dir != Vector3.zero)
        {
            // Only horizontal velocity is used, so the model turns toward its travel direction
            // without pitching up or down.
            dir.y = 0;
            transform.forward = Vector3.Lerp(transform.forward, dir, TURN_SPEED);

        }

    }

    private void MoveLane(bool goingRight)
    {
        desiredLane += (goingRight) ? 1 : -1;
        // Clamping keeps the player in the edge lane when swiping past it.
        desiredLane = Mathf.Clamp(desiredLane, 0, 2);
    }

    private bool IsGrounded()
    {
        // The ray starts 0.2 above the capsule bottom and reaches 0.3 down. It therefore hits
        // ground up to 0.1 below the feet.
        Ray groundRay = new Ray(
           new Vector3(controller.bounds.center.x, (controller.bounds.center.y - controller.bounds.extents.y) + 0.2f, controller.bounds.center.z),
          Vector3.down);

        return Physics.Raycast(groundRay, 0.3f);
    }


    public void StartRunning()
    {

        // Restores normal time, in case it was set to zero, before enabling movement.
        Time.timeScale = 1;

        Admob.ShowBanner();

        Debug.Log("In running try");

        // FindObjectOfType returns the first PlayerMotor found in the scene. With a single player,
        // that is this instance.
        FindObjectOfType<PlayerMotor>().startMenu.SetActive(false);


        FindObjectOfType<PlayerMotor>().isRunning = true;

        FindObjectOfType<CameraMotor>().IsMoving = true;

        FindObjectOfType<GameManager>().isGameStarted = true;

        FindObjectOfType<PlayerMotor>().gameCanvas.SetTrigger("Show");

        FindObjectOfType<PlayerMotor>().pauseButton.SetActive(true);

        audioManager.playjetPassingSound();
        Debug.Log("I am in StartRun");



    }

    /// <summary>
    /// StartSliding and StartHoverSliding repeat the halving from Update. Each call needs one
    /// matching Stop call to restore the controller size.
    /// </summary>
    private void StartSliding(string action)
    {
        if (IsHovering)
        {
        }
        else
        {
            anim.SetBool(action, true);
        }
        audioManager.playJumpSwipe();
        controller.height /= 2;
        controller.center = new Vector3(controller.center.x, controller.center.y / 2, controller.center.z);
    }

    private void StartHoverSliding(string action)
    {
        anim.SetBool(action, true);
        audioManager.playJumpSwipe();
        controller.height /= 2;
        controller.center = new Vector3(controller.center.x, controller.center.y / 2, controller.center.z);
    }


    public void Jump()
    {



    }

    void StopSliding()
    {
        if (IsHovering)
        {
        }
        else {
        anim.SetBool("Sliding", false);
        }
        SlidingActive = false;
        // Doubling reverses the halving whether or not the animation bool was set, so the capsule
        // returns to its full size.
        controller.height *= 2;
        controller.center = new Vector3(controller.center.x, controller.center.y * 2, controller.center.z);
    }

    void StopHoverSliding()
    {
        SlidingActive = false;
        anim.SetBool("HoverSlide", false);
        controller.height *= 2;
        controller.center = new Vector3(controller.center.x, controller.center.y * 2, controller.center.z);
    }



    void StopSliding2()
    {
        SlidingActive = false;

        anim.SetBool("Sliding2", false);
        controller.height *= 2;
        controller.center = new Vector3(controller.center.x, controller.center.y * 2, controller.center.z);
    }

    public void playDeathEffect()
    {
        // The death effect shows only while isJumping is false.
        if (!isJumping)
        {
            DeathEffect.gameObject.SetActive(true);
            DeathEffect.Play();
        }
    }


    /// <summary>
    /// Clears isRunning and zeroes speed, which stops Update's movement. It then hands control to
    /// GameManager.OnDeath. iamdead makes Surfing return early.
    /// </summary>
    public void Crash()
    {
        Admob.Destroybanner();

        iamdead = true;

        anim.SetTrigger("Death");

        isRunning = false;

        pauseButton.SetActive(false);

        audioManager.playColliSound();

        audioManager.playFartSound();

        anim.SetBool("StartRunning", false);

        Debug.Log("I am in Crash");
        GameManager.Instance.OnDeath();



        speed = 0f;


    }


     /// <summary>
     /// Same as Crash, except it plays "Death2" and leaves iamdead unchanged.
     /// </summary>
     public void Crash2()
    {
        Admob.Destroybanner();

        anim.SetTrigger("Death2");

        isRunning = false;

        pauseButton.SetActive(false);

        audioManager.playColliSound();

        audioManager.playFartSound();

        anim.SetBool("StartRunning", false);

        Debug.Log("I am in Crash");
        GameManager.Instance.OnDeath();

        speed = 0f;


    }

    public void playPowerUpEffect()
    {
        PowerUpEffect.gameObject.SetActive(true);
        PowerUpEffect.Play();
        PowerUpRepeater.gameObject.SetActive(true);
        PowerUpRepeater.Play();
    }

    /// <summary>
    /// Restarts play from the nearest spawn point and clears the dead flag, which Surfing reads.
    /// </summary>
    public void Relive()
    {
        DeathEffect.gameObject.SetActive(false);
        PowerUpRepeater.gameObject.SetActive(false);

        Debug.Log("Relive Esecuted");

        audioManager.playReliveSound();

        ReliveEffect.gameObject.SetActive(true);
        ReliveEffect.Play();

        Vector3 position = transform.position;
        // Sorting by squared distance gives the same order as true distance without a square root.
        // FirstOrDefault yields null when no object carries the tag.
        safespawnner = GameObject.FindGameObjectsWithTag("SafeSpawnner")
            .OrderBy(o => (o.transform.position - position).sqrMagnitude).FirstOrDefault();

        Debug.Log("Safespawnner  " + safespawnner);



        // The lane and position change only when the spawner x exactly equals 0, -2.5 or 2.5. Any
        // other x leaves both unchanged, but running still resumes.
        if (safespawnner.transform.position.x == 0)
        {
            desiredLane = 1;
            transform.position = safespawnner.transform.position;
        }

        if (safespawnner.transform.position.x == -LANE_DISTANCE)
        {
            desiredLane = 0;
            transform.position = safespawnner.transform.position;
        }

        if (safespawnner.transform.position.x == LANE_DISTANCE)
        {
            desiredLane = 2;
            transform.position = safespawnner.transform.position;
        }

        iamdead = false;
        isRunning = true;
        speed = 30;




    }

    /// <summary>
    /// Only flags the camera. Update clears the flag again on the next grounded frame.
    /// </summary>
    public void Vehicle()
    {
        FindObjectOfType<CameraMotor>().onVechicle = true;

        Debug.Log("Onvehicle");

    }

public void MagnetActive()
{
    MagnetHelmet.gameObject.SetActive(true);

    Debug.Log("i am in magnet active PM");
}


 

public void MagnetPassive()
{
        MagnetHelmet.gameObject.SetActive(false);
}
    
    


    /// <summary>
    /// Each call shows a rocket, sets IsFlying and moves y toward 7.5 by at most 13 times
    /// deltaTime. At 60 fps that is about 0.22 per call, so about 35 calls reach 7.5. Setting y
    /// directly and zeroing verticalVelocity keeps Update's gravity from building up while
    /// airborne.
    /// </summary>
    public void Fly()
    {

        Debug.Log("I am in Fly");

        startTime -= Time.deltaTime;
        if (rocketIndex == 1 || rocketIndex == 3)
        {
            Rockets[rocketIndex].gameObject.SetActive(true);
        }
        else
        {
            Rockets[1].gameObject.SetActive(true);
        }
        anim.SetTrigger("Fly");

        IsFlying = true;

        if (startTime != 0)
        {
            TURN_SPEED = 0;
            speed = 30;
            highAmt = Mathf.MoveTowards(highAmt, 7.5f, Time.deltaTime * 13);
            Debug.Log(highAmt);

            Vector3 pos = new Vector3(transform.position.x, highAmt, transform.position.z);
            transform.position = pos;

            verticalVelocity = 0f;

            Debug.Log(speed);



            if (IsGrounded())
            {
                highAmt = 0.1f;

                Debug.Log("IsGrounded Player");
            }

            startTime = 3.5f;
        }
    }

    /// <summary>
    /// Works like Fly, but picks rocket 0 or 2 and does not set IsFlying. Update's landing branch
    /// therefore does not reset speed after this one.
    /// </summary>
    public void FlyJet()
    {

        Debug.Log("I am in Jet Fly");

        startTime -= Time.deltaTime;
        if (rocketIndex == 0 || rocketIndex == 2)
        {
            Rockets[rocketIndex].gameObject.SetActive(true);
        }
        else
        {
            Rockets[0].gameObject.SetActive(true);
        }


        anim.SetTrigger("Fly");

        if (startTime != 0)
        {
            TURN_SPEED = 0;
            speed = 30;
            highAmt = Mathf.MoveTowards(highAmt, 7.5f, Time.deltaTime * 13);
            Debug.Log(highAmt);

            Vector3 pos = new Vector3(transform.position.x, highAmt, transform.position.z);
            transform.position = pos;

            verticalVelocity = 0f;

            Debug.Log(speed);



            if (IsGrounded())
            {
                highAmt = 0.1f;

                Debug.Log("IsGrounded Player");
            }

            startTime = 3.5f;
        }
    }

    /// <summary>
    /// If a down swipe came while hovering, this runs a one-second hover slide. If the player is
    /// dead, it returns before any gear or speed change. Car hover gear uses index 1, 3 or 4 and
    /// falls back to 1, so Hovers needs at least five entries when index 4 is stored.
    /// </summary>
    public void Surfing()
    {

        Debug.Log("I am in Skate");

        startTime -= Time.deltaTime;

        if (SlidingActive)
        {
              StartHoverSliding("HoverSlide");
            Invoke("StopHoverSliding", 1);

        }
        else if(iamdead)
        {
            return;

        }
        else{
          anim.SetTrigger("Hover");  
        }

        if (startTime != 0)
        {
            TURN_SPEED = 0;
            speed = 30;


            if (hoverIndex==1 || hoverIndex==3||hoverIndex==4)
            {
                Hovers[hoverIndex].gameObject.SetActive(true);
            }
            else
            {
                Hovers[1].gameObject.SetActive(true);
            }



        }

        startTime = 3.5f;
    }

    /// <summary>
    /// Unlike Surfing, this has no dead check. Vector3.Lerp clamps its factor to 1, so TURN_SPEED
    /// 10 snaps the facing straight to the velocity direction.
    /// </summary>
    public void SurfingSkate()
    {

        startTime -= Time.deltaTime;

        if (SlidingActive)
        {
            StartHoverSliding("HoverSlide");
            Invoke("StopHoverSliding", 1);

        }
        else
        {
            anim.SetTrigger("Hover");
        }

        if (startTime != 0)
        {
            TURN_SPEED = 10;
            speed = 30;

            if (hoverIndex==0 || hoverIndex==2)
            {
                Hovers[hoverIndex].gameObject.SetActive(true);
            }
            else
            {
                Hovers[0].gameObject.SetActive(true);
            }

        }

        startTime = 3.5f;
    }

    /// <summary>
    /// Clears IsHovering at once, so the next jump is normal, and hides the car board 0.4 s after
    /// the SurfingOver trigger.
    /// </summary>
    public void onSurfingOver()
    {
        IsHovering = false;

         anim.SetTrigger("SurfingOver");
         Invoke("Carhoverdelayed", 0.4f);

        

         
    }

        

        public void onSurfingOverSkate()
    {
        IsHovering = false;
        anim.SetTrigger("SurfingOver");
        Invoke("Skatehoverdelayed", 0.4f);
    }

    /// <summary>
    /// Uses the same index rule as SurfingSkate, so it hides the board that was shown.
    /// </summary>
    void Skatehoverdelayed()
    {
        if (hoverIndex == 0 || hoverIndex == 2)
            {
                Hovers[hoverIndex].gameObject.SetActive(false);
            }
            else
            {
                Hovers[0].gameObject.SetActive(false);
            }
    }

    /// <summary>
    /// Uses the same index rule as Surfing: 1, 3 or 4, otherwise 1.
    /// </summary>
    void Carhoverdelayed()
    {
        if (hoverIndex == 1 || hoverIndex == 3 || hoverIndex == 4)
            {
                Hovers[hoverIndex].gameObject.SetActive(false);
            }
            else
            {
                Hovers[1].gameObject.SetActive(false);
            }
    }
    

    /// <summary>
    /// Shows the burger and the bird at birdIndex, which is set through the public property.
    /// </summary>
    public void Bird()
    {
        Debug.Log("Bird");

        startTime -= Time.deltaTime;

        Burger.gameObject.SetActive(true);

        if (startTime != 0)
        {
            TURN_SPEED = 0;

            Birds[birdIndex].gameObject.SetActive(true);
        }

        startTime = 3.5f;

        
    }

    public void StopBird()
    {
        Birds[birdIndex].gameObject.SetActive(false);
        Burger.gameObject.SetActive(false);

        // Hides the bird again 3.5 s later, using whatever birdIndex holds at that time.
        Invoke("StopBirdAgain", 3.5f);

    }

    public void StopBirdAgain()
    {
        Birds[birdIndex].gameObject.SetActive(false);
    }

    /// <summary>
    /// CharacterController calls this when Move touches a collider. Tags not listed here do
    /// nothing.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        switch (hit.gameObject.tag)
        {
            case "Obstacle":
                Crash();
                break;
            case "Barricade":
                Crash2();
                break;
            case "Vehicle":
                Vehicle();
                break;
            case "JetEffect":
                playDeathEffect();
                break;
        }
    }


}
