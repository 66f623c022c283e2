/*
 * Sets isT while a collider tagged tags is inside; any matching exit clears it.
 */
using UnityEngine;

public class ReturnTrigger : MonoBehaviour {
	public bool isT;
	public string tags;
	void OnTriggerEnter(Collider col){
		if(col.tag == tags){
			isT = true;
		}
	}
	void OnTriggerExit(Collider col){
		if(col.tag == tags){
			isT = false;
		}
	}
}
