using UnityEngine;

public class ShowModelButton : MonoBehaviour
{
    private Transform objectToShow;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
