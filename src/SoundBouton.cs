/*
 * Toggles the static Parallax.soundMasterVolume between 0 and 1 and shows a cross image while
 * muted.
 */
using UnityEngine;

public class SoundBouton : MonoBehaviour {

    public GameObject imageCroix;

    void Start () {
        imageCroix.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void soundMute() {
        // Any nonzero volume, not just 1, counts as unmuted and is set to 0.
        if(Parallax.soundMasterVolume != 0)
        {
            Parallax.soundMasterVolume = 0;
            imageCroix.SetActive(true);
        }
        else
        {
            Parallax.soundMasterVolume = 1;
            imageCroix.SetActive(false);
        }
    }

}
