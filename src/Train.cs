/*
 * Fires the Animator's "Move" trigger every time the object is enabled.
 */
using UnityEngine;

public class Train : MonoBehaviour
{
    Animator anim1;
    private void Awake()
    {
        // Awake runs before this object's first OnEnable, so anim1 is ready there.
        anim1 = GetComponent<Animator>();
    }

    

    private void OnEnable()
    {
        anim1.SetTrigger("Move");
    }
}
