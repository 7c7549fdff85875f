/*
 * Spins this object five degrees around its own Y axis every rendered frame.
 */
using UnityEngine;

public class CoinRotation : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0, 5, 0);
    }
}
