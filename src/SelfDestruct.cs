/*
 * Calls Destroy with a lifeTime delay every frame while timeDestruct is set, or once from
 * DestructionEvent.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour {

	public float lifeTime = 1.2f;
	public bool timeDestruct= true;
	
	void Start () {
		
	}
	
	void Update () {
		if(timeDestruct){
			Destroy(gameObject,lifeTime);
		}
	}

	public void DestructionEvent(){
		Destroy(gameObject,lifeTime);
	}

}
