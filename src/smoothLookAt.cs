/*
 * Places the target at the input axes as a local offset and smooth-damps a point from this
 * position toward it. It turns to face that point only while there is input.
 */
using UnityEngine;

public class smoothLookAt : MonoBehaviour {

	// Use this for initialization
	public Transform target;
	Vector3 lookedAt;
	public float sensivity = 6;
	float generalSpeed;
	/// <summary>
	/// Kept between frames because SmoothDamp updates it through ref.
	/// </summary>
	Vector3 velocity = Vector3.zero;
	public float smooth = 0.2F;
	
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		generalSpeed = Mathf.Abs(Input.GetAxis ("Horizontal")) + Mathf.Abs(Input.GetAxis ("Vertical"));
		target.localPosition = new Vector3(Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
		lookedAt = Vector3.SmoothDamp (transform.position, target.position, ref velocity, smooth);
		if(generalSpeed >= 0.01f){
			transform.LookAt (lookedAt);
		}
	}
}
