using UnityEngine;

public class safeZone : MonoBehaviour {

	// Use this for initialization
	public GameObject Hostile;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerStay (Collider col){
		if(col.tag == "Player"){
			// Resets the boss aiAction on every physics step the player stays inside.
			Hostile.GetComponent<BossAi>().aiAction = 0;
		}
	}
}
