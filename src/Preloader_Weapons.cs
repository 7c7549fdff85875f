/*
 * The same background loader as Preloader, but for the scene named WeaponSelection, updating the
 * slider from load progress every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Preloader_Weapons : MonoBehaviour
{
    public GameObject loadingScreenObj;
    public Slider slider;
    AsyncOperation async;

    void Start()
    {
        LoadScreenExample();
    }

    public void LoadScreenExample()
    {
        StartCoroutine(LoaingScreen());

    }
    IEnumerator LoaingScreen()
    {
        async = SceneManager.LoadSceneAsync("WeaponSelection");
        // With activation held back, progress stops at 0.9 and waits, which is the value the check
        // below looks for.
        async.allowSceneActivation = false;

        //load game screen
        while (async.isDone == false)
        {
            slider.value = async.progress;
            if (async.progress == 0.9f)
            {
                slider.value = 1f;
                // Releasing activation here lets isDone become true, which ends the loop.
                async.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
