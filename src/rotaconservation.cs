using UnityEngine;

public class rotaconservation : MonoBehaviour {

	// Use this for initialization
	public float forcerX;
	public float forcerY;
	public float forcerZ;
	
	// Update is called once per frame
	void Update () {
		// Overwrites the world rotation every frame, hiding any parent rotation.
		transform.rotation = Quaternion.Euler(new Vector3(forcerX, forcerY, forcerZ));
	}
}
