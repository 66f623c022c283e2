/*
 * Hides a bubble object at start and shows it when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class AppTriggerBubble : MonoBehaviour {

    public GameObject bubble;
    private int x;
    public float delay;
    private float timerD;
    public bool definitiveDisable = true;
	// Use this for initialization
	void Start () {
        bubble.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            // With definitiveDisable on, x counts entries, so only the first entry shows the
            // bubble; with it off, x stays 0 and every entry shows it.
            if(definitiveDisable == true) { x++; }
            if (x <= 1) { bubble.SetActive(true); }
        }
    }
}
