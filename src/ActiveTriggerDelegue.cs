/*
 * Fires the assigned Animator's "On" trigger each time an object tagged Player enters this
 * collider.
 */
using UnityEngine;

public class ActiveTriggerDelegue : MonoBehaviour {

    public Animator animaDelegue;
    // Use this for initialization
    void Start () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            animaDelegue.SetTrigger("On");
        }
    }
}
