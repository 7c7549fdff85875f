/*
 * Holds inspector-assigned AudioSources and offers one public method per sound that starts or
 * stops it and writes a log line. Instance has a public setter and is not assigned in this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{

    /// <summary>
    /// Each source must be assigned in the inspector, because calling a method whose source is
    /// missing throws.
    /// </summary>
    public AudioSource Theme;
    public AudioSource colliSound;
    public AudioSource coinsound;
    public AudioSource powerPickUpSound;
    public AudioSource ReliveSound;
    public AudioSource jumpsound;
    public AudioSource fartsound;
    public AudioSource jetpassingsound;
    public AudioSource hatchSound;
    public AudioSource TollSound;
    public AudioSource AviJet;

    public static AudioManager Instance { get; set; }
    void Start()
    {

    }
    void update()
    {

    }
    public void playTheme()
    {
        // AudioSource.Play restarts the clip from the beginning if it is already playing.
        Theme.Play();
        Debug.Log(" Theme SoundPlayed");

    }
    public void stopTheme()
    {
        Theme.Stop();
        Debug.Log(" Theme SoundPlayed");

    }
    public void playCoinPickSound()
    {
        // Rapid pickups restart this one source, so each new coin sound cuts off the previous one
        // instead of layering over it.
        coinsound.Play();
        Debug.Log(" coinpickup  SoundPlayed");
    }

    public void playjetPassingSound()
    {
        jetpassingsound.Play();
        Debug.Log(" jetpassing SoundPlayed");
    }

    public void playReliveSound()
    {
        ReliveSound.Play();
        Debug.Log("relive  SoundPlayed");
    }

    public void playpowerPickUpSound()
    {
        powerPickUpSound.Play();
        Debug.Log(" powerpickup  SoundPlayed");
    }

    public void playColliSound()
    {
        colliSound.Play();
        Debug.Log(" colision SoundPlayed");
    }

    public void playFartSound()
    {
        fartsound.Play();
        Debug.Log(" fart SoundPlayed");
    }

    public void playJumpSwipe()
    {
        jumpsound.Play();
        Debug.Log(" jump swipe SoundPlayed");
    }

    public void playhatchSound()
    {
        hatchSound.Play();
        Debug.Log(" Hatch SoundPlayed");
    }

    public void playTollSound()
    {
        TollSound.Play();
        Debug.Log(" Toll SoundPlayed");
    }

    public void playAviJetSound()
    {
        Debug.Log(" Toll SoundPlayed");
    }

}
