/*
 * Moves the object each frame along moveDirection at speed, stops while the player is dead, and
 * after 2 seconds of death places it at the player's current checkpoint plus offsetRespawn.
 */
using UnityEngine;

public class BougeBilly : MonoBehaviour {
    public GameObject joueur;
    public Vector3 offsetRespawn;
    public Vector3 moveDirection;
    public float speed = 4f;
    public bool bouge;
    private float timerRetourSave;
    // Use this for initialization
    void Start () {
        joueur = GameObject.FindGameObjectWithTag("Player");

    }
	
	// Update is called once per frame
	void Update () {
        if (joueur.GetComponent<characterMouvement>().deathState == true)
        {
            bouge = false;
            timerRetourSave += Time.deltaTime;
            // The position is set again on every frame past the 2 seconds, until the player is
            // alive again and the timer clears.
            if (timerRetourSave >= 2) { transform.position = joueur.GetComponent<Save_CheckPoint>().actualCheck.position + offsetRespawn; }

        }
        else {
            bouge = true;
            timerRetourSave = 0;
        }
        if(bouge == true)
        {
            transform.Translate(moveDirection * Time.deltaTime * speed);
        }
    }
}
