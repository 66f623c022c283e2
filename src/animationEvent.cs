/*
 * Plays the chosen clip once at the stored volume, which AudiLevel sets as its argument times the
 * master volume.
 */
using UnityEngine;

public class animationEvent : MonoBehaviour {

	// Use this for initialization
	public AudioClip[] audioC;
	private AudioSource audioS;
	public float volume = 0.2f;
	void Start () {
		audioS = GetComponent<AudioSource>();
	}
	public void PlaySound(int x){
		audioS.PlayOneShot(audioC[x], volume);
	}
	public void AudiLevel(float v){
		volume = v*Parallax.soundMasterVolume;
	}
}
