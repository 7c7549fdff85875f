/*
 * When a Player-tagged collider enters this trigger, fires the MoveCar trigger on anim2 and then
 * Move on anim1; both Animators must be assigned.
 */
using UnityEngine;

public class AnimBusTriggers : MonoBehaviour
{
    public Animator anim1;
    public Animator anim2;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            anim2.SetTrigger("MoveCar");
            anim1.SetTrigger("Move");
        }
    }
}
