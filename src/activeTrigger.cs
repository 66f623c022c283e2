using UnityEngine;

public class activeTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Fires the Animator trigger "On" each time a Player-tagged collider enters.
	/// </summary>
	void OnTriggerEnter (Collider col){
		if(col.tag == "Player"){
			gameObject.GetComponent<Animator>().SetTrigger("On");
		}
	}
}
