/*
 * Randomly tilts z within ±clamp degrees. Random.Range(-2,2) on ints gives -2 to 1, so x is
 * mirrored half the time.
 */
using UnityEngine;

public class rotaAlea : MonoBehaviour {

	// Use this for initialization
	public float clamp = 15;
	void Start () {
		transform.rotation = Quaternion.Euler(0,0,Random.Range(-clamp, clamp));
		
		float randomscale = Random.Range(-2, 2);
		
		if(randomscale >= 0){
			var scale = transform.localScale;
			scale.x *= -1;
			transform.localScale = scale;
		}
	}
}
