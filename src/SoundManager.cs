/*
 * Plays one-shot clips from sound on start, on player trigger enter, stay and exit, and through
 * SoundEvent. The volume is scaled by the static SFX and master levels in Parallax. In fixed mode,
 * slots 1 to 4 serve start, enter, stay and exit. With randomSound set, the index is instead
 * rounded from a float drawn in randomAmplitude. The x and timerX pair keeps a trigger from
 * repeating for 0.5 s.
 */
using UnityEngine;
 
public class SoundManager : MonoBehaviour {
	public bool onStart;
	public bool onEnter;
	public bool onStay;
	public bool onExit;
	public bool onEvent;
	

	public float volume = 0.1f;

	public bool randomSound;
	public Vector2 randomAmplitude;
	public AudioClip[] sound;

	AudioSource audi;
	int x;
	float timerX;
	float mysoundVolume;
		
	void Start () {
	
		audi = GetComponent<AudioSource>();

		// The volume given is kept; the one played includes SFX and master, as Update keeps it.
		mysoundVolume = volume;
		volume = volume*Parallax.soundSFXVolume*Parallax.soundMasterVolume;

		if(onStart){
			if(!randomSound){
				audi.PlayOneShot(sound[1],volume);
			}else{
				// The float Random.Range includes both ends, so randomAmplitude (0, 2) rounds to
				// 0, 1 or 2, and index 2 must exist in sound.
				audi.PlayOneShot(sound[Mathf.RoundToInt(Random.Range(randomAmplitude.x,randomAmplitude.y))],volume);
			}
		}
	}
	
	void Update () {
		volume = mysoundVolume*Parallax.soundSFXVolume*Parallax.soundMasterVolume;
		timerX = Mathf.Clamp(timerX, 0,3);
		// For 0.5 s, x = 1 (enter) locks enter, stay and exit sounds; x = 2 (stay) locks enter and stay.
		if(x != 0){
					timerX += Time.deltaTime;
			}
			if(timerX >= 0.5f){
				x = 0;
				timerX = 0;
			}
	}
	
	void OnTriggerEnter(Collider col){
		if(x == 0 && onEnter){
			if(col.tag == "Player"){
				if(!randomSound){
					audi.PlayOneShot(sound[2],volume);
				// Setting x to 1 also blocks the exit sound for the next 0.5 s.
				x = 1;
				}else{
					audi.PlayOneShot(sound[Mathf.RoundToInt(Random.Range(randomAmplitude.x,randomAmplitude.y))],volume);
					x= 1;
				}
			}
		}
	}
	
	void OnTriggerExit(Collider col){
		if(x != 1 && onExit){
			if(col.tag == "Player"){
				if(!randomSound){
					audi.PlayOneShot(sound[4],volume);
				}else{
					audi.PlayOneShot(sound[Mathf.RoundToInt(Random.Range(randomAmplitude.x,randomAmplitude.y))],volume);
				}
			}
		}
	}
	
	void OnTriggerStay(Collider col){
		if(x == 0 && onStay){
			if(col.tag == "Player"){
				if(!randomSound){
					audi.PlayOneShot(sound[3],volume);
				}else{
					audi.PlayOneShot(sound[Mathf.RoundToInt(Random.Range(randomAmplitude.x,randomAmplitude.y))],volume);
				}
				// Stay sets x to 2, so the stay sound repeats at most every 0.5 s while the player
				// remains inside.
				x = 2;
			}
		}
	}
	
	/// <summary>
	/// soundArray picks the clip directly; with randomSound set, it is ignored.
	/// </summary>
	void SoundEvent(int soundArray){
		if(!randomSound){
			audi.PlayOneShot(sound[soundArray],volume);
		}else{
			audi.PlayOneShot(sound[Mathf.RoundToInt(Random.Range(randomAmplitude.x,randomAmplitude.y))],volume);
		}
	}
}
