/*
 * Loads level if any progress is saved; otherwise it loads the intro scene, because a missing or
 * unreadable save reads as 0.
 */
using UnityEngine;

public class LoadSceneButton : MonoBehaviour {

	public int level;

	public void loadScene(){
		if(SaveManager.LoadLevel().savedLevels!=0){
			Application.LoadLevel(level);
		}else{
			Application.LoadLevel(ValueManager.introID);
		}
	}

	public void quitScene(){
		Application.Quit();
	}
}
