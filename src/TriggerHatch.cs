/*
 * On Player entry, plays the hatch sound through the AudioManager found in Start and fires
 * OpenHatch and UpPole on two animators.
 */
using UnityEngine;
public class TriggerHatch : MonoBehaviour
{
    public Animator anim1;
    public Animator anim2;
     AudioManager audiomanager;
    // Start is called before the first frame update
    void Start()
    {
        audiomanager=FindObjectOfType<AudioManager>();
    }
     private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {

            audiomanager.playhatchSound();
            anim1.SetTrigger("OpenHatch");
            anim2.SetTrigger("UpPole");
          

        }
    }
}
