/*
 * Plays the AudioSource on this GameObject once, when the component starts.
 */
using UnityEngine;

public class OtherSceneMusic : MonoBehaviour
{
   AudioSource ThemeSound;
    void Start()
    {
        ThemeSound = GetComponent<AudioSource>();
        ThemeSound.Play();
        Debug.Log("Theme Sound Played");
    }
}
