using UnityEngine;

/// <summary>
/// Damps target toward this object's position plus offset, so the target follows this object.
/// </summary>
public class RagdollFollow : MonoBehaviour {
	
	public Transform target;
	public Vector3 offset;
	public float smoothTime = 0.3f;
	Vector3 velocity = Vector3.zero;

	
	void Start () {
	
	}
	
	// l'offset est approprié à la taille du perso non au fichier mesh
	void LateUpdate(){
		// velocity must stay a field because SmoothDamp carries it over between frames.
		target.position= Vector3.SmoothDamp(target.position, transform.position+ offset, ref velocity, smoothTime);
	}
}
