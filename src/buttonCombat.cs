using UnityEngine;

/// <summary>
/// Holds onAclic true for roughly one frame after ActivBool; timerClick falls from 0.01 and the
/// clamp stops it at 0.
/// </summary>
public class buttonCombat : MonoBehaviour {
    public bool onAclic;
    private float timerClick;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // Without the clamp, deltaTime would push the timer below zero and onAclic would stay
        // true.
        timerClick = Mathf.Clamp(timerClick , 0f , 1f);
	    if(timerClick != 0)
        {
            timerClick -= Time.deltaTime;
            onAclic = true;
        }
        else { onAclic = false; }
	}
    public void ActivBool()
    {
        timerClick = 0.01f;
    }
}
