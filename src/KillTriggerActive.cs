/*
 * Once the player stands in the trigger and pushes down (vertical axis at -1, or joystick z at
 * -0.9 or lower), destroys the interactivObj entries in order, one every 0.2 s, and spawns fxInst
 * at each one. While startDestruction is set, Update runs timedDestruction, and x indexes the next
 * entry.
 */
using UnityEngine;

public class KillTriggerActive : MonoBehaviour {
	public VirtualJoystick JoyStick;
	public GameObject[] interactivObj;
	public GameObject fxInst;
	int x;
	bool startDestruction;
	float timerdes;
    
	void Start () {
		if(GameObject.Find("Joystick")){	
			JoyStick = GameObject.Find("Joystick").GetComponentInChildren<VirtualJoystick>();
		}
	}
	
	
	void Update () {
		if(startDestruction){
			timedDestruction();
		}
	}
	
	void OnTriggerStay(Collider col){
		if(col.tag == "Player"){
			if(Input.GetAxis("Vertical") <= -1
			|| JoyStick && JoyStick.inputVector.z <= -0.90){
				startDestruction = true;
			}
		}
	}
	
	void timedDestruction(){
		timerdes+= Time.deltaTime;
		if(x < interactivObj.Length){
		if(timerdes >= 0.2){
			Destroy(interactivObj[x],0.01f);
			Object.Instantiate(fxInst,interactivObj[x].transform.position,interactivObj[x].transform.rotation);
			x++;
			 timerdes = 0;
			}
		}
	}
}
