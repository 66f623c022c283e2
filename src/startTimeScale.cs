using UnityEngine;

public class startTimeScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// timeScale carries across scene loads, so this clears any pause.
		Time.timeScale=1;
	}
}
