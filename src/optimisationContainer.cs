/*
 * Keeps the listed enemies inactive at start, then, only on frames when the "_Character"
 * controller moves horizontally, activates those within 25 units of it and deactivates the rest.
 */
using UnityEngine;

public class optimisationContainer : MonoBehaviour {

    public GameObject[] ennemys;
    private CharacterController chara;
	// Use this for initialization
	void Start () {
        chara = GameObject.Find("_Character").GetComponent<CharacterController>();
        foreach(GameObject gj in ennemys)
        {
            gj.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        foreach (GameObject gj in ennemys)
        {
            // Destroyed enemies compare equal to null in Unity and are skipped.
            if (gj != null)
            {
                if (chara.velocity.x != 0)
                {
                    float distA = Vector3.Distance(chara.gameObject.transform.position, gj.transform.position);
                    if (distA >= 25)
                    { gj.SetActive(false); }
                    else { gj.SetActive(true); }
                }
            }
        }
    }
}
