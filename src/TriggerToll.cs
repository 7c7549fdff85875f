/*
 * On Player entry, fires CloseToll and plays the toll sound from the AudioManager found in Start.
 */
using UnityEngine;
public class TriggerToll : MonoBehaviour
{
    public Animator anim;
    AudioManager audiomanager;
    void Start()
    {
        
       audiomanager=FindObjectOfType<AudioManager>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
           
            anim.SetTrigger("CloseToll");
            audiomanager.playTollSound();

        }
    }
}
