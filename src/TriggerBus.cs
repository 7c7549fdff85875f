using UnityEngine;
public class TriggerBus : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Starts every train and bus mover through their static flags.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("I ma in bustrigger");
        if (other.tag == "Player")
        {
            TrainMove_Fast.MoveTrainFast = true;
            TrainMove_Slow.MoveTrainSlow = true;
            Bus_Move_fast.MoveBus = true;
            Bus_Move_Slow.MoveBusSlow = true;

        }
    }
}
