/*
 * When the Player enters, this disables the level buttons if they are set. It then sets the "On"
 * bool on each listed Animator, but only when no LevelManager is set or enough levels have been
 * visited. When the Player leaves, it turns those animators and animPlus off.
 */
using UnityEngine;
using System.Collections.Generic;

public class activeTriggerBool : MonoBehaviour {
	
	public int levelToUnlock;
	public List<Animator> anim;
	public Animator animPlus;
	public LevelManager levelManager;
	public UI_LevelButtons LevelButtons;
	
	void OnTriggerEnter (Collider col){
		if(col.tag == "Player"){
			if(LevelButtons){
				LevelButtons.DisableButtons();
			}
			if(!levelManager){
				SetAnim(true);
				Debug.Log("no level");
			}
			else if(levelManager  && levelManager.visitedLevels >= levelToUnlock){
				SetAnim(true);
			}
		}
	}
	void OnTriggerExit (Collider col){
		if(col.tag == "Player"){
			SetAnim(false);
			if (animPlus){
				animPlus.SetBool("On", false);
			}
		}
	}
	public void SetAnim(bool state){
		for(int i=0;i<anim.Count;i++){
			// Empty list slots are skipped.
			if(anim[i] != null){
				anim[i].SetBool("On", state);
			}
		}
	}
	public void SetAnimPlus(bool state){
		animPlus.SetBool("On", state);
	}
}
