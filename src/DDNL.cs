/*
 * A behaviour whose Awake and Update hooks contain no code.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class DDNL : MonoBehaviour
{
    void Awake()
    {
    }

    void Update()
    {
    }
}
