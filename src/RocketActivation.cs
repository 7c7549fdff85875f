using UnityEngine;

/// <summary>
/// Holds no fields or logic. Start and Update are both empty.
/// </summary>
public class RocketActivation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
