/*
 * When the Player enters, this disables its box collider so it can't fire again. It sets the fade
 * animator's "Close" bool, waits two seconds, then loads the scene at sceneToLoadIndex.
 */
using UnityEngine;
using System.Collections;

public class changeZone : MonoBehaviour {

	public Animator fonduAnim;
	public int sceneToLoadIndex = 1;
	void OnTriggerEnter (Collider col){
		if(col.tag == "Player"){
			StartCoroutine(FadeOutAndLoad ());
		}
	}
	IEnumerator FadeOutAndLoad (){
		gameObject.GetComponent<BoxCollider>().enabled=false;
		fonduAnim.SetBool("Close", true);
		yield return new WaitForSeconds(2);
		Application.LoadLevel(sceneToLoadIndex);
	}
	public void ChangeZoneEnvent(){
		Application.LoadLevel(sceneToLoadIndex);
	}
}
