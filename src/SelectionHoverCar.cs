using UnityEngine;

/// <summary>
/// Holds no logic, since Start and Update are empty.
/// </summary>
public class SelectionHoverCar : MonoBehaviour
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
