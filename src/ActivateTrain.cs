/*
 * Once the shared static Activate flag is set, moves this object toward the object named Starter
 * whenever the two are within 120 units, and hides it five seconds later.
 */
using UnityEngine;

public class ActivateTrain : MonoBehaviour
{
    public static bool Activate;
    private TrainMove_Slow trainMove;
    private Transform Player; 


    // Start is called before the first frame update
    void Start()
    {
        Activate = false;
        Player = GameObject.Find("Starter").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Activate)
        {
            if(Vector3.Distance(transform.position,Player.position) < 120f)
            {
                // Moves 1 unit per frame without Time.deltaTime, so the speed depends on the frame
                // rate.
                transform.position = Vector3.MoveTowards(transform.position, Player.position, 1f);
                Invoke("destroytrain", 5f);
            }

            
        } 
    }
    void destroytrain()
    {
        Debug.Log("In Destroytrain");
        gameObject.SetActive(false);
    }
}
