/*
 * When a Player-tagged collider enters, sets the Animator's Collected bool and destroys the coin
 * 0.5 seconds later, leaving time for that animation.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            anim.SetBool("Collected", true);
            Invoke("destroyme", 0.5f);
        }
    }
    void destroyme()
    {
        Destroy(gameObject);
    }
}
