/*
 * Spins a pickup at a random speed and, when a Player-tagged collider enters it, plays the power
 * pickup sound and hides both the pickup and its Spark object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FoodPickUp : MonoBehaviour
{
    public float minRotRange = 3.0f;
  
    public float maxRotRange = 6.0f;
    private float Degree;
    public GameObject Spark;

    private bool check;
    private AudioManager audiomanager;
    public static FoodPickUp Instance { get; set; }

    void Awake()
    {
        // With several pickups in a scene, Instance ends up as whichever one awoke last.
        Instance = this;
    }
    void Start()
    {
        // Drawn once per pickup and applied in Update as degrees per frame, for example 4.5
        // degrees each frame.
        Degree = Random.Range(minRotRange, maxRotRange);
        audiomanager = FindObjectOfType<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, Degree, 0);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            audiomanager.playpowerPickUpSound();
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
