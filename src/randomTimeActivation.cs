using UnityEngine;

public class randomTimeActivation : MonoBehaviour {

	// Use this for initialization
	float timer;
	public float minimalTime = 2f;
	public float maximalTime= 5f;
	float timeAtt;
	
	void Start () {
		timeAtt = Random.Range(minimalTime, maximalTime);
	}
	// Update is called once per frame
	void LateUpdate () {
		timer +=Time.deltaTime;
		
		if(timer >= timeAtt){
			GetComponent<Animator>().SetTrigger("On");
			timer = 0;
			// A fresh delay between minimalTime and maximalTime is drawn after every trigger.
			timeAtt = Random.Range(minimalTime, maximalTime);
		}
	}
}
