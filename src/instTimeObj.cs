/*
 * Destroys itself after lifetime seconds. Until then it spawns objInst every cadenceInst seconds
 * at its own pose, can grow each new spawn's scale, and can move along a direction whose z holds
 * the speed.
 */
using UnityEngine;

public class instTimeObj : MonoBehaviour {

	// Use this for initialization
	public GameObject objInst;
	
	public float lifetime = 2;
	public float cadenceInst = 1;
	private float timerInst;
	
	public bool bouge = true;
	public Vector3 directionBouge = Vector3.zero;
	
	public bool croissantScale = false;
	public Vector3 startScale = new Vector3(1,1,1);
	
	void Start () {
		Destroy(gameObject, lifetime);
	}
	
	// Update is called once per frame
	void Update () {
		timerInst += Time.deltaTime;
		if(timerInst >= cadenceInst){
			GameObject baby = Instantiate(objInst, transform.position, transform.rotation);
			if(croissantScale){
				// The scale value is shared across spawns, so from 1 the spawns get 1.5, then 2,
				// then 2.5 in x and y.
				startScale = new Vector3(startScale.x+0.5f, startScale.y+0.5f, startScale.z);
				baby.transform.localScale = startScale;
			}
			timerInst = 0;
		}
		
		if(bouge){
			// x and y give the direction and z scales it into a speed per second.
			transform.Translate(new Vector3(directionBouge.x, directionBouge.y, 0) * directionBouge.z * Time.deltaTime);
		}
		
	}
}
