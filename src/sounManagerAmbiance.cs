/*
 * Stores both sources' starting volumes. Each frame it sets each volume to its start times its
 * category volume times the master volume, so 0.5×0.8×1 gives 0.4.
 */
using UnityEngine;

public class sounManagerAmbiance : MonoBehaviour {
	public AudioSource Ambiance;
	public AudioSource Music;
	float myStartMusicV;
	float myStartAmbianceV;
	
	void Start () {
		myStartMusicV = Music.volume;
		myStartAmbianceV = Ambiance.volume;
	}

	void LateUpdate () {
		Ambiance.volume = myStartAmbianceV*Parallax.soundSFXVolume*Parallax.soundMasterVolume;
		Music.volume = myStartMusicV*Parallax.soundMusicVolume*Parallax.soundMasterVolume;
	}
}
