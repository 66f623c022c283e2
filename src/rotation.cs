using UnityEngine;

public class rotation : MonoBehaviour {

	// Use this for initialization
	public float RotationSpeedZ = 3f;
	public float RotationSpeedY = 3f;
	public float RotationSpeedX = 3f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Fixed degrees per physics step, so the speed follows the fixed timestep.
		transform.Rotate(RotationSpeedX, RotationSpeedY, RotationSpeedZ);
	}
}
