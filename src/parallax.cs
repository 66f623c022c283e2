/*
 * Scrolls background layers against camera motion and holds static volume levels and a phone-mode
 * flag that other scripts read. Awake activates activStart and shows or hides telComp by
 * modeTelephone. soundSlider copies the three sliders into the volume statics.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parallax : MonoBehaviour {

	public Transform[] Backgrounds;
	public float smooting = 1f;
	Transform cam;
	Vector3 previousCamPos;
	float[] paralaxScales;

	public GameObject[] telComp;
	public GameObject[] activStart;

	public static bool modeTelephone = true;
		
	public static float soundMasterVolume = 1f;
	public static float soundSFXVolume = 1f;
	public static float soundMusicVolume = 1f;

	void Awake(){
		cam = Camera.main.transform;
		foreach(GameObject elm in activStart){
			elm.SetActive(true);
		}
		if(!modeTelephone){
			foreach (GameObject g in telComp){g.SetActive(false);}
		}else{
			foreach (GameObject g in telComp){g.SetActive(true);}	
			}
	}

	void Start () {
		previousCamPos = cam.position;
		paralaxScales = new float[ Backgrounds.Length];

		for(int i = 0; i < Backgrounds.Length; i++){
			// The scale is the negated z. For example, z 2 gives -2, so a camera move of +1 in x
			// targets +2 and the layer moves with the camera.
			paralaxScales[i] = Backgrounds[i].position.z*-1;
		}
	}
	
	void Update () {
		for(int i = 0; i < Backgrounds.Length; i++){

			float parallax = (previousCamPos.x - cam.position.x) * paralaxScales[i];
			float backgroundTargetXpos = Backgrounds[i].position.x +parallax;
			Vector3 backgroundTargetPos = new Vector3(backgroundTargetXpos , Backgrounds[i].position.y, Backgrounds[i].position.z);
			// The target is rebuilt from the current position each frame, so the layer moves only
			// parallax × smooting × deltaTime. For example, a shift of 2 at 60 fps with smooting 1
			// moves about 0.033.
			Backgrounds[i].position = Vector3.Lerp(Backgrounds[i].position, backgroundTargetPos, smooting*Time.deltaTime);
		}
		previousCamPos = cam.position;
	}

	public void soundSlider(){
		soundMasterVolume = GameObject.Find("SliderMaster").GetComponent<Slider>().value;
		soundMusicVolume = GameObject.Find("SliderMusic").GetComponent<Slider>().value;
		soundSFXVolume = GameObject.Find("SliderSFX").GetComponent<Slider>().value;
	}
	
}
