/*
 * Cycles the Animator's Tir flag, off for cadence seconds and then on for lifeTime seconds, after
 * which the timer restarts; delay is the starting timer value.
 */
using UnityEngine;

public class CannonLaserScript : MonoBehaviour {

    private Animator anima;
    public float cadence = 1f;
    public float lifeTime = 3f;

    private float timerTir;
    public float delay;
    // Use this for initialization
    void Start () {
        timerTir = delay;
        anima = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        timerTir += Time.deltaTime;
	    // Example: cadence 1 and lifeTime 3 give 1 s off, then 3 s on, in each 4 s cycle.
	    if(timerTir >= cadence && timerTir <= cadence + lifeTime)
        {
            anima.SetBool("Tir", true);
        }
        else { anima.SetBool("Tir", false); }

        if(timerTir >= cadence + lifeTime)
        {
            timerTir = 0;
        }
	}
}
