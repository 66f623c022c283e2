using UnityEngine;

public class positionUIEgale : MonoBehaviour {

	// Use this for initialization
	public GameObject anchor;
	public Vector3 offset;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps this UI element over anchor every frame via StaticUtils.UiFollow.
		StaticUtils.UiFollow(anchor, gameObject.GetComponent<RectTransform>(), offset);
	}
}
