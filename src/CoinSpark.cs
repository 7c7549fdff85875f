/*
 * Fires the SparkCoin animator trigger when a Player-tagged collider enters.
 */
using UnityEngine;

public class CoinSpark : MonoBehaviour
{
    public Animator anim1;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            anim1.SetTrigger("SparkCoin");
        }
    }
}
