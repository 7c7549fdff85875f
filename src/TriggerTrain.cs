using UnityEngine;
public class TriggerTrain : MonoBehaviour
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
    /// Starts the trains, ActivateTrain's too, and stops both buses through their shared static flags.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("I ma in traintrigger");
        if (other.tag == "Player")
        {
            TrainMove_Fast.MoveTrainFast = true;
            TrainMove_Slow.MoveTrainSlow = true;
            ActivateTrain.Activate = true;
            Bus_Move_fast.MoveBus =false;
            Bus_Move_Slow.MoveBusSlow = false;
        }
    }
}
