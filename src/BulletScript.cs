/*
 * Moves a projectile along its negative right axis in world space, optionally sinking at a
 * constant rate, and removes it after lifeTime seconds or on hitting a Player or StopBullet
 * trigger, spawning explosionFX except when it hits the player.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {

    public GameObject explosionFX;
    public float speed = 4;
    public float lifeTime = 4;
    private float timerExplo;
    public bool useG;
    public float gravity = 0.2f;
    public float gravityEvo = 1f;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // This drop uses local space and a fixed gravity units per second, so it is a steady sink,
        // not an accelerating fall.
        if(useG == true) { transform.Translate(-Vector3.up * (gravity) * Time.deltaTime); }
        transform.Translate(-transform.right * speed *Time.deltaTime , Space.World);
        timerExplo += Time.deltaTime;
        if(timerExplo >= lifeTime)
        {
            // Destroy takes effect at the end of the frame, so transform is still readable for the
            // explosion spawned next.
            Destroy(gameObject, 0);
            Instantiate(explosionFX, transform.position, transform.rotation); 
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player"){Destroy(gameObject, 0); }
        if (col.tag == "StopBullet"){
            Destroy(gameObject, 0);
            Instantiate(explosionFX, transform.position, transform.rotation);
        }
    }
}
