using UnityEngine;

public class positionEgaleT : MonoBehaviour {

	// Use this for initialization
	public Transform target;
	public Vector3 offset;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	// Copies the target position plus a world offset every frame and leaves rotation unchanged.
	transform.position = target.position + offset;
	}
}
