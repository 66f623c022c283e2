/*
 * Spawns a bullet at the cannon transform every cadence seconds while an object tagged Player is
 * inside this trigger.
 */
using UnityEngine;

public class CannonScript : MonoBehaviour {

    public GameObject bullet;
    public float cadence = 1;
    private float timerTir;
    public Transform cannon;
    private bool startTir;
    void Start()
    {
        // Starting half a second below cadence makes the first shot come 0.5 s after the player
        // enters.
        timerTir = cadence - 0.5f;
    }

    void Update()
    {
        if (startTir)
        {
            // The timer keeps its value when the player leaves, so on return the count resumes
            // where it stopped.
            timerTir += Time.deltaTime;
            if (timerTir >= cadence)
            {
                Instantiate(bullet, cannon.position, cannon.rotation);
                timerTir = 0;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            startTir = true;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            startTir = false;
        }
    }
}
