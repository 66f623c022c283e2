using UnityEngine;

public class rota : MonoBehaviour {

	// Use this for initialization
	public float x;
	public float y;
	public float z;
	public float speed = 1;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second on each axis, scaled by speed.
		transform.Rotate(new Vector3(x,y,z) * speed * Time.deltaTime);
	}
}
