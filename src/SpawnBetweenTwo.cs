/*
 * Spawns TheObj as children at a random x between A and B on a jittered timer.
 */
using UnityEngine;
 
public class SpawnBetweenTwo : MonoBehaviour {
	public Transform A;
	public Transform B;
	public GameObject TheObj;
	public float frequency = 3f;
	float timerInst;

	void Start () {
		
	}
		
	void Update () {
		
		timerInst += Time.deltaTime;
		
		// The threshold is redrawn each frame from frequency ±1, so with frequency 3 a spawn can
		// come from 2 s and comes by 4 s at the latest.
		if(timerInst>= Random.Range(frequency-1f,frequency+1f)){
			GameObject go;
			Vector3 pos = new Vector3(transform.localPosition.x+Random.Range(A.localPosition.x,B.localPosition.x),
			                          transform.localPosition.y,
			                          transform.localPosition.z);
			go = Instantiate(TheObj,pos,Quaternion.identity);
			go.transform.SetParent(gameObject.transform);
			timerInst = 0;
		}
	}
}
