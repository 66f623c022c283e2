/*
 * On Start, raises the saved progress to sceneIndex if the stored value is lower. With
 * manualStartValue set, the inspector's visitedLevels is compared instead of the save.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public bool manualStartValue;
	public int sceneIndex;
	public int visitedLevels;
	// Use this for initialization
	void Start () {
		Load();
	}

	public void Load(){
		if(!manualStartValue){
			visitedLevels = SaveManager.LoadLevel().savedLevels;
		}
		if(visitedLevels < sceneIndex){
			SaveManager.SaveLevel(new Data{
				savedLevels = sceneIndex
			});
		}
	}

	public void Reset(){
		SaveManager.ResetLevel();
		Load();
	}
}
