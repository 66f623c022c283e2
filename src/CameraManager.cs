/*
 * Moves and zooms the orthographic camera in LateUpdate, which runs after other objects have moved
 * that frame. With stateOfCam at 1, the target takes the player's y plus offset and an x that is
 * refreshed only once the camera is 0.5 units or more from the player, which gives a dead zone.
 * Otherwise the target is nonPlayerPos. Position and size both ease over smoothTime.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	public GameObject perso;
	public float smoothTime = 0.3F;
	Vector3 velocity = Vector3.zero;
	public Vector3 offset;
	float x;
	float velocity2;
	Vector3 newpos;
	float curentSize =6f;
	public float nSize = 8f;
	public float startSize = 6f;
	public float stateOfCam = 1;

	public Vector3 nonPlayerPos=Vector3.zero;

	Camera myCam;

	void Start () {
		stateOfCam = 1;
		myCam = this.gameObject.GetComponent<Camera>();
		// The inspector values of startSize and nSize are overwritten with curentSize (6), so the
		// zoom starts at rest.
		startSize = curentSize;
		nSize = curentSize;
	}
	
	void LateUpdate(){
		camFollowZero();
		ApplyScaleCam();
	}
	
	void ApplyScaleCam(){
		// The size applied here is the value smoothed on the previous frame, so the zoom lags the
		// damping by one frame.
		myCam.orthographicSize = curentSize;
		curentSize = Mathf.SmoothDamp(curentSize, nSize, ref velocity2,smoothTime);
	}

	void camFollowZero(){
		if(stateOfCam == 1){
			newpos =  new Vector3(x,perso.transform.position.y+offset.y,transform.position.z);
		}else{
			newpos = new Vector3(nonPlayerPos.x,nonPlayerPos.y+offset.y, transform.position.z);
		}
		if(transform.position.x >= perso.transform.position.x+0.5f || transform.position.x <= perso.transform.position.x-0.5f){
			x = perso.transform.position.x;
		}
		transform.position = Vector3.SmoothDamp(transform.position, newpos, ref velocity, smoothTime);
		
	}

}
