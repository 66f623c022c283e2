/*
 * Respawns the player at the last checkpoint. Start finds objects named imgSave and fondu.
 * Entering a new SaveZone records it and fires the imgSave animation. Death starts a 3.5 s timer
 * that holds the fondu Close flag; when the timer ends, the object moves to actualCheck and
 * characterMouvement gets HpPlayer 5 and deathState false.
 */
using UnityEngine;

public class Save_CheckPoint : MonoBehaviour {
	public Transform actualCheck;
	public GameObject uiSave;
	public Animator FonduAnima;
	bool startCount;

	float timerDeath;
	public int continues = 3;

	// Use this for initialization
	void Start () {
		uiSave = GameObject.Find("imgSave");
		FonduAnima = GameObject.Find("fondu").GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(startCount){
			timerDeath += Time.deltaTime;
			FonduAnima.SetBool("Close", true);
		}
		if(timerDeath>= 3.5f){
			startCount=false;
			FonduAnima.SetBool("Close", false);
			timerDeath = 0;
			transform.position = actualCheck.position;
			GetComponent<characterMouvement>().HpPlayer = 5f;
			GetComponent<characterMouvement>().deathState = false;
		}
	}
	void OnTriggerEnter(Collider col){
		// Re-entering the current checkpoint is ignored, so the save animation does not replay.
		if(col.tag == "SaveZone" && col.gameObject.transform != actualCheck){
			
			actualCheck = col.gameObject.transform;
			Debug.Log("Save Done");
			uiSave.GetComponent<Animator>().SetTrigger("On");
		}
	}

	public void Death(){
		if(continues != 0){
			startCount = true;
		}else{
			
		}
	}
}
