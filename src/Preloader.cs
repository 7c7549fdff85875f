/*
 * Loads the scene at build index 0 in the background, mirrors its progress on a slider, and lets
 * it replace the current scene only once loading has reached its ready point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour
{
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
        async = SceneManager.LoadSceneAsync(0);
        // While activation is held back, Unity stops progress at 0.9, and isDone stays false until
        // activation is allowed.
        async.allowSceneActivation = false;

        //load game screen
        while (async.isDone == false)
        {
            slider.value = async.progress;
            // At 0.9 the slider jumps to full and activation is released; the loop keeps yielding
            // one frame at a time until the switch completes.
            if (async.progress == 0.9f)
            {
                slider.value = 1f;
                async.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
