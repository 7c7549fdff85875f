using UnityEngine;


public class Auto : MonoBehaviour
{
    public bool surferBoard { get; set; }

    private PlayerMotor thePlayerMotor;

    public bool surf;

    private float length = 10f;

    // Start is called before the first frame update
    void Start()
    {
        // Takes the first active PlayerMotor found in the scene, or null if there is none.
        thePlayerMotor = UnityEngine.Object.FindObjectOfType<PlayerMotor>();
        
    }
}
