/*
 * Runs a boss through a loop of waiting, picking random attack numbers for its Animator, and
 * resting in a weak state, while mirroring its HpManager HP on a HUD bar. Update wakes the boss
 * once the player comes within distanceStart and then runs ActionReflexion each frame. HpManaging
 * refreshes the bar, handles death and narrows the attack range while HP is above half. Any HP
 * drop since the last recorded value sends the boss back to waiting and plays a hurt animation on
 * the bar. The public methods spawn objects at a chosen spawn point, show the map limits, pick the
 * rest length and heal; none of them is called in this file.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossAi : MonoBehaviour {

    private Animator anima;
    /// <summary>
    /// Phase value: 0 asleep, 1 waiting, 2 attacking, 3 weak after an attack series, -1 dead.
    /// </summary>
    public int aiAction;
    public GameObject player;
    public GameObject[] limiteMap;
    private float timerIADecision;
    private int actionExe;
    private int soustrayHp;
    public Vector2 actionPossibles;
    public Vector2 tempsReflex;
    private float tempsReflexion;
    public Transform[] SpawnPosition;
    public GameObject[] obj;
    public int transformArray;
    private HpManager hpmana;
    private int myHp;
    private int myPreceHp;
    public GameObject myHpHUD;
    /// <summary>
    /// Both start at -1, so the first reroll loop always runs until it draws a number other than
    /// -1.
    /// </summary>
    private int stateAction = -1;
    private int precedenteAction = -1;
    public float distanceStart = 10f;
    public GameObject uiBoss;
    // Use this for initialization
    void Start () {
        anima = GetComponent<Animator>();
        stateAction = -1;
        aiAction = 0;
        actionExe = 0;
        player = GameObject.FindGameObjectWithTag("Player");
        hpmana = GetComponent<HpManager>();
        // The bar is looked up by object name at start, which replaces any value set in the
        // inspector.
        uiBoss = GameObject.Find("Hp Boss");
        myHp = hpmana.HP;
        myPreceHp = hpmana.HP;
        myHpHUD.SetActive(false);
    }

    // Update is called once per frame
    void Update() {

        if (aiAction == 0)
        {
            float dist = Vector3.Distance(transform.position, player.transform.position);
            if(dist <= distanceStart)
            {
                aiAction = 1;
                actionExe = 0;
                myHpHUD.SetActive(true);
                anima.SetTrigger("cri");
            }
        }
        if (aiAction > 0)
        {
            ActionReflexion();
        }

        HpManaging();
        myHp = hpmana.HP;
        // A drop in HP restarts the waiting phase, even on a boss that has not been woken yet, and
        // the new HP becomes the reference for the next check.
        if (myPreceHp > myHp)
        {
            aiAction = 1;
            uiBoss.GetComponentInParent<Animator>().SetTrigger("Hurt");
            myPreceHp = myHp;
        }
    }

    private void ActionReflexion()
    {
        if (aiAction == 1)
        {
            actionExe = 0;
            anima.SetBool("Weak", false);
            // After 2 seconds of waiting, Actions is cleared to -1 and the attack phase starts
            // with a fresh timer.
            timerIADecision += Time.deltaTime;
            if (timerIADecision >= 2)
            { aiAction = 2; anima.SetInteger("Actions", -1); timerIADecision = 0; }
        }
        if (aiAction == 2)
        {
            
            anima.SetBool("Weak", false);
            timerIADecision += Time.deltaTime;
            
            if (timerIADecision >= 1.6f)
            {
                timerIADecision = 0;
                // Rerolls until the number differs from the previous one, so one attack never
                // plays twice in a row. The range is actionPossibles.x to actionPossibles.y minus
                // soustrayHp, rounded; with (0, 6) above half HP the roll gives 0 to 3.
                while (stateAction == precedenteAction)
                {
                    stateAction = Mathf.RoundToInt(Random.Range(actionPossibles.x, (actionPossibles.y - soustrayHp)));
                }
                precedenteAction = stateAction;
                anima.SetInteger("Actions", stateAction);
                actionExe += 1;
            }
        }
        // After the fourth attack, the boss stays weak (phase 3) until the timer reaches
        // tempsReflexion, then goes back to waiting; tempsReflexion stays 0 until
        // initTimeReflection sets it.
        if(actionExe > 3)
        {
            timerIADecision += Time.deltaTime; 
            if (timerIADecision >= tempsReflexion)
            {
                anima.SetBool("Weak", false);
                timerIADecision = 0;
                aiAction = 1;
            }
            else
            { 
                aiAction = 3;
                anima.SetBool("Weak", true);
            }
        }
    }

    private void HpManaging()
    {
        // Both values are read as floats, so the fill is a true fraction; 15 of 30 HP gives 0.5.
        float cHP = GetComponent<HpManager>().HP;
        float cMHP = GetComponent<HpManager>().MaxHp;
        uiBoss.GetComponent<Image>().fillAmount = cHP / cMHP;
        if (GetComponent<HpManager>().HP <= 0)
        {
            aiAction = -1;
            anima.SetBool("Weak", false);
            timerIADecision = 0f;
            anima.SetInteger("Actions", -1);
            anima.SetBool("Death", true);
            myHpHUD.GetComponent<Animator>().SetBool("End", true);
            foreach(GameObject gj in limiteMap)
            {
                Destroy(gj, 3);
            }
        }
        // Above half HP, soustrayHp removes the top 3 attack numbers from the roll; at half or
        // below the full range is open. MaxHp/2 is integer division, so with MaxHp 7 the cutoff is
        // 3.
        if (GetComponent<HpManager>().HP <= GetComponent<HpManager>().MaxHp/2) { soustrayHp = 0; }
        else { soustrayHp = 3; }
    }

    public void LimiteMapEcran()
    {
        foreach(GameObject gj in limiteMap)
        {
            gj.SetActive(true);
        }
    }

    public void changeArrayT(int x)
    {
        transformArray = x;
    }

    /// <summary>
    /// Spawns obj[x] at the spawn point picked by the last changeArrayT call.
    /// </summary>
    public void instObj(int x)
    {
        Instantiate(obj[x], SpawnPosition[transformArray].position, SpawnPosition[transformArray].rotation);
    }

    public void initTimeReflection()
    {
        tempsReflexion = Random.Range(tempsReflex.x, tempsReflex.y);
    }

    public void GainHp(int HpBonus)
    {
        hpmana.HP += HpBonus;
        // Recording the clamped value keeps a heal past MaxHp, which HpManager then clamps down,
        // from being read as damage on the next HP check.
        myPreceHp = Mathf.Clamp(hpmana.HP, 0, hpmana.MaxHp);
        GameObject gj = GameObject.Find("Hp Boss");
        gj.GetComponentInParent<Animator>().SetTrigger("Heal");
    }
}
