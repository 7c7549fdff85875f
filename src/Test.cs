/*
 * Spins a pickup about its Y axis every frame; when an object tagged Player enters its trigger, it
 * plays a sound, credits one coin through GameManager, and hides itself and its spark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Test : MonoBehaviour
{
   float Degree = 0;
    public float minRotRange = 6.0f;
    public float maxRotRange = 10.0f;
    public GameObject Spark;
   bool check;

    private AudioManager audiomanager;



   public static Test Instance { get; set; }

   private void Awake()
   {
       Instance = this;
   }

   // Start is called before the first frame update
   void Start()
   {
       // The angle is chosen once per pickup, for example 7.3 degrees added on every frame, so the
       // spin speed follows the frame rate.
       Degree = Random.Range(minRotRange, maxRotRange);
       audiomanager = FindObjectOfType<AudioManager>();
   }


    private void Update()
    {
        transform.Rotate(0,Degree,0);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            audiomanager.playCoinPickSound();
            GameManager.Instance.GetCoin();
            // Deactivating the object stops both Update and further trigger calls, so the coin is
            // counted only once.
            gameObject.SetActive(false);
            Spark.gameObject.SetActive(false);
           
        }
    }

    IEnumerator Flashing1()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.2f);
        }
    }
}
