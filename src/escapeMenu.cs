/*
 * Escape or InvertBool toggles DispEsMenu. Each frame the menu's visibility follows that value,
 * and time scale is 0 while the menu is shown and 1 otherwise.
 */
using UnityEngine;

public class escapeMenu : MonoBehaviour {
	
	public bool DispEsMenu;
	
	public GameObject EsMenu;
	
	void Start () {
		Time.timeScale=1;
	}

	void Update () {
		EsMenu.SetActive(DispEsMenu);
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			DispEsMenu = !DispEsMenu;
		}
		
		if(DispEsMenu){
			Time.timeScale=0;
		}
		else{
			Time.timeScale=1;
		}
	}
	
	public void InvertBool(){
		DispEsMenu = !DispEsMenu;
	}
	
	public void restart(){
		Application.LoadLevel(Application.loadedLevel);
	}
	public void menuGo(){
		Application.LoadLevel(ValueManager.mainID);
	}
}
