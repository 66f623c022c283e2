using UnityEngine;

public class LockThePlayer : MonoBehaviour {

    /// <summary>
    /// Static, so the flag outlives scene reloads and later copies destroy themselves in Awake.
    /// </summary>
    public static bool doItOnce = false;

    public characterMouvement chara;
    // Use this for initialization
    void Awake () {
        chara = FindObjectOfType<characterMouvement>();
        if (doItOnce == true)
        {
            Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CharacterAllow(int _onOff)
    {
        // Input is multiplied by this value, so 0 freezes the player and 1 frees them.
        chara.multiplierCinematic = _onOff;
    }

    public void DoIT() { doItOnce = true; }
}
