/*
 * Fires the Animator's "On" trigger first after interval seconds. After that it waits a random
 * time between interval and twice interval, so an interval of 3 gives waits of 3 to 6.
 */
using UnityEngine;

public class randomAnim : MonoBehaviour {
	
	public Animator anima;
	private float timer;
	public float interval;
	float usedInterval;
	
	void Start () {
		anima = GetComponent<Animator>();
		usedInterval = interval;
	}

	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer >= usedInterval){
			anima.SetTrigger("On");
			timer = 0;
			usedInterval = Random.Range (interval, interval+interval);
		}
	}
}
