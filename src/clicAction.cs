/*
 * Builds a row of left and right click icons from suiteClic under the canvas and keeps the row
 * following this object. Input is checked only while "_Character" is within 7 units and Receptif
 * is true. A correct click advances statuActuel and hides the matching icon, while a wrong click
 * resets to 0. Finishing the sequence spawns the tentacle and subtracts degatsPris from the
 * HpManager on this object or a parent. Phone mode reads the on-screen buttons in Update;
 * otherwise OnMouseOver reads Fire1 and Fire2.
 */
using UnityEngine;

public class clicAction : MonoBehaviour {
	
	// Use this for initialization
	public bool phonePortage;
	public buttonCombat clicG;
	public buttonCombat clicD;
	
	public int[] suiteClic;
	
	public int statuActuel;
	
	public GameObject code;
	
	public GameObject imgClicG;
	public GameObject imgClicD;
	private float positionObj;
	
	public GameObject[] suiteObj;
	int x;
	
	public GameObject myCode;
	public GameObject tentacle;
	public Vector3 offsetTent;
	public GameObject falshSFX;
	public Vector3 offsetSFX;
	public Vector3 offsetUI;
	
	public float myDistFromPlayer;
	
	bool doDam; 
	public int degatsPris = 6;
	public bool Receptif = true;
	
	void Start () {
		// Phone mode is read once here, so later changes to it have no effect on this object.
		phonePortage = Parallax.modeTelephone;
		myCode = Instantiate(code, transform.position, Quaternion.identity);
		myCode.transform.SetParent(GameObject.Find("Canvas").transform);
		myCode.SetActive(false);
		
		if(phonePortage){
			clicG = GameObject.Find("Button_CG").GetComponent<buttonCombat>(); 
			clicD = GameObject.Find("Button_CD").GetComponent<buttonCombat>(); 
		}
		
		// A value of 0 makes a left icon; any other value makes a right icon, though the input
		// checks only act on 0 and 1.
		foreach(var click in suiteClic){
			if(click == 0){
				var newObj = Instantiate(imgClicG, new Vector3(myCode.transform.position.x+positionObj, myCode.transform.position.y, myCode.transform.position.z), Quaternion.identity);
				newObj.transform.SetParent(myCode.transform);
			}
			else{
				var newObj = Instantiate(imgClicD, new Vector3(myCode.transform.position.x+positionObj, myCode.transform.position.y, myCode.transform.position.z), Quaternion.identity);
				newObj.transform.SetParent(myCode.transform);
			}
			// Each icon sits 80 units right of the one before, so the third one is at +160.
			positionObj+=80;
		}
		
		
		// x is incremented before storing, so the first icon lands in suiteObj[1], the index
		// statuActuel reaches after the first correct click. suiteObj therefore needs at least
		// suiteClic.Length+1 slots. For example, with {0,1}, a left click hides suiteObj[1] and a
		// right click hides suiteObj[2].
		foreach(Transform child in myCode.GetComponentInChildren<Transform>()){
			x++;
			suiteObj.SetValue(child.gameObject, x);
		}
	}
	
	// Update is called once per frame
	void Update () {
		distanceCalcul();
		
		if(myCode) StaticUtils.UiFollow(gameObject, myCode.GetComponent<RectTransform>() ,offsetUI);
		if(phonePortage){
			onPhoneDo();
		}
	}
	
	
	void onPhoneDo(){
		if(doDam){
			myCode.SetActive(true);
			// Back at step 0, every icon is shown again, undoing any earlier hides after a reset.
			if(statuActuel == 0){
				foreach(Transform child in myCode.GetComponentInChildren<Transform>()){
					child.gameObject.SetActive(true);
				}
			}
			
			if(suiteClic[statuActuel] == 0){
				if(clicG.onAclic){
					statuActuel++;
					suiteObj[statuActuel].SetActive(false);
					var NewFsfx = Instantiate(falshSFX, transform.position+offsetSFX, Quaternion.identity);
					NewFsfx.transform.SetParent(transform);
				}
				else if(clicD.onAclic){ 
					statuActuel = 0;
				}
			}
			
			
			else if(suiteClic[statuActuel] == 1){
				if(clicG.onAclic){
					statuActuel = 0;
				}
				else if(clicD.onAclic){
					statuActuel++;
					suiteObj[statuActuel].SetActive(false);
					var NewFsfx = Instantiate(falshSFX, transform.position+offsetSFX, Quaternion.identity);
					NewFsfx.transform.SetParent(transform);
				}
			}
			
			// The whole sequence is done: deal damage and start over from the first icon.
			if(statuActuel >= suiteClic.Length){
				if(doDam){
					Instantiate(tentacle, transform.position+offsetTent, Quaternion.identity);
					if(GetComponent<HpManager>()){
						GetComponent<HpManager>().HP -= degatsPris;
					}
					else{
						GetComponentInParent<HpManager>().HP -= degatsPris;
					}
					statuActuel = 0;
				}
			}
			
		}
	}
	
	void OnMouseOver() {
		if(!phonePortage && doDam){
			if(myCode) myCode.SetActive(true);
			if(statuActuel == 0){
				foreach(Transform child in myCode.GetComponentInChildren<Transform>()){
					child.gameObject.SetActive(true);
				}
			}
			
			// Same logic as the phone path: Fire1 counts as a left click and Fire2 as a right
			// click.
			if(suiteClic[statuActuel] == 0){
				if(Input.GetButtonDown("Fire1")){
					statuActuel++;
					suiteObj[statuActuel].SetActive(false);
					var NewFsfx = Instantiate(falshSFX, transform.position+offsetSFX, Quaternion.identity);
					NewFsfx.transform.SetParent(transform);
				}
				else if(Input.GetButtonDown("Fire2")){
					statuActuel = 0;
				}
			}
			
			
			else if(suiteClic[statuActuel] == 1){
				if(Input.GetButtonDown("Fire1")){
					statuActuel = 0;
				}
				else if(Input.GetButtonDown("Fire2")){
					statuActuel++;
					suiteObj[statuActuel].SetActive(false);
					var NewFsfx = Instantiate(falshSFX, transform.position+offsetSFX, Quaternion.identity);
					NewFsfx.transform.SetParent(transform);
				}
			}
			
			if(statuActuel >= suiteClic.Length){
				if(doDam){
					Instantiate(tentacle, transform.position+offsetTent, Quaternion.identity);
					if(GetComponent<HpManager>()){
						GetComponent<HpManager>().HP -= degatsPris;
					}
					else{
						GetComponentInParent<HpManager>().HP -= degatsPris;
					}
					statuActuel = 0;
				}
			}
		}
	}
	
	
	void distanceCalcul() {
		myDistFromPlayer = Vector3.Distance(transform.position, GameObject.Find("_Character").transform.position);
		// Out of range or not Receptif, progress resets and the row is hidden.
		if(myDistFromPlayer <= 7 && Receptif){
			doDam = true;
		}
		else {
			doDam = false;
			statuActuel = 0;
			if(myCode) myCode.SetActive(false);
		}
	}
}
