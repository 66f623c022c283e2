using UnityEngine;

public class idPenduAnim : MonoBehaviour {

	// Use this for initialization
	public int comportement;
	void Start () {
		// Sets the Animator's "state" integer once, at start.
		GetComponent<Animator>().SetInteger("state", comportement);
	}
}
