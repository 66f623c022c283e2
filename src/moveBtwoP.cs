/*
 * Moves up and down between the heights of A and B. It waits waitTime, moves up until it reaches
 * A's height or down until it reaches B's, then waits again and heads for the other point. It
 * heads for B first.
 */
using UnityEngine;

public class moveBtwoP : MonoBehaviour{
	
	public Transform A;
	public Transform B;
	private Transform lookedPosition;
	private int state;
	private float timerWait;
	
	public float speed = 2;
	public float waitTime = 2;
	public float decalageDemarage;

	
	void Start () {
		state = 0;
		lookedPosition = B;
		// The wait timer starts at decalageDemarage, so 1 with a waitTime of 2 makes the first
		// wait 1 second.
		timerWait = decalageDemarage;
	}

	void Update () {
		
		if(state == 0 ){ // attend
			timerWait += Time.deltaTime;
			if(timerWait >= waitTime){
				state = 1;
				timerWait = 0;
			}
		}
		
		
		if(state == 1){
			if(lookedPosition == A ){
				if(transform.position.y<A.position.y){
					transform.Translate(Vector2.up * speed *  Time.deltaTime);
				}
				else{
					state = 0;
					lookedPosition = B;
				}
			}
			if(lookedPosition == B ){
				if(transform.position.y>B.position.y){
					transform.Translate(Vector2.up * -speed *  Time.deltaTime);
				}
				else{
					state = 0;
					lookedPosition = A;
				}
			}
		}
	}
}
