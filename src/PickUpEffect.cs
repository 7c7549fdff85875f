using UnityEngine;

/// <summary>
/// Holds a particle system reference.
/// </summary>
public class PickUpEffect : MonoBehaviour
{
    public ParticleSystem pickupeffect;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
