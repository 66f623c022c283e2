using UnityEngine;

public class HpManager : MonoBehaviour {

    public int HP = 3;
    public int MaxHp = 3;
    public int AtkForce = 3;
    // Use this for initialization
    void Start () {
        // MaxHp is taken from the starting HP, so the inspector value of MaxHp is replaced.
        MaxHp = HP;
    }
	
	// Update is called once per frame
	void Update () {
        // Clamped each frame, so negative HP from EventDestru shows up as 0 here.
        HP = Mathf.Clamp(HP, 0, MaxHp);
    }
}
