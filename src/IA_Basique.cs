/*
 * Controls a ground enemy with a CharacterController through stateOfMe: idle, patrol through
 * passPoint objects, or chase and attack the player. Update checks death, moves by axisX under
 * gravity, runs the current state, and switches to attacking while the ReturnTrigger on
 * triggerDetect reports isT. bloqueur scales movement to 0 or 1, and timerBack, set by a
 * close-range attack, holds the enemy in its state before it falls back to patrol or idle.
 * EventInst and EventDestru are not called here; they spawn an attack object or set HP to -1.
 */
using UnityEngine;

public class IA_basique : MonoBehaviour {

    public float speed = 6.0F;
    public float gravity = 20.0F;
    private Vector3 moveDirection = Vector3.zero;
    private int ActionPhase;
    private bool faceRight = true;
    private CharacterController controller;
    private Animator anima;
    public float axisX;
    public float axisY;
    public GameObject[] passPoint;
    public int passState;
    //fonction Idle;
    public bool Patrol;
    //les bool
    private bool vaY;
    public bool enAtk;
    public float distanceOublie = 5;
    //Atk
    public GameObject triggerDetect;
    public GameObject player;
    /// <summary>
    /// Speed multiplier: 1 lets the enemy move, 0 stops it during idle or a close attack.
    /// </summary>
    private int bloqueur = 1;
    public float portee = 1;
    private float timerBack;
    //La Patrouille IA_state
    private int stateOfMe;
    //spawn Objet
    public Transform FxSpawnPos;
    public GameObject AtkEventObj;
    // Use this for initialization
    void Start () {
        controller = GetComponent<CharacterController>();
        anima = GetComponent<Animator>();
        passState = 0;
        if(Patrol == true) { stateOfMe = 1; }
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update() {
        Mort();
        Mouvement();
        managerAction();
        if(triggerDetect.GetComponent<ReturnTrigger>().isT == true) { stateOfMe = 2; }
    }

    //Gere les Action
    void managerAction()
    {

        if(stateOfMe == 0)
        {
            PhaseIdle();
        }
        else if(stateOfMe == 1)
        {
            Patrouille();
        }
        else if(stateOfMe == 2)
        {
            Atk();
        }

        //Le Mini Timer Qui Attend Avant de rejouer l'Action
        timerBack = Mathf.Clamp(timerBack , 0f , 15f);
        // While timerBack runs the state is kept; once it is 0, every frame frees movement and
        // resets to patrol or idle, so attacking continues only while triggerDetect keeps
        // reporting isT or a close attack restarts the timer.
        if(timerBack > 0) { timerBack -= Time.deltaTime;}
        else {
            bloqueur = 1;
            if (Patrol == true) { stateOfMe = 1; }
            else { stateOfMe = 0; }
        }
    }

    //Gère le mouvement des IA
    void Mouvement()
    {

        // Faces the sprite toward the sign of axisX; zero leaves the facing as it is.
        if (axisX > 0f && !faceRight)
        {
            flip();
        }
        else if (axisX < 0f && faceRight)
        {
            flip();
        }

        // Input and speed are taken only on the ground; in the air the last horizontal velocity is
        // kept and only gravity is added to y.
        if (controller.isGrounded)
        {
            moveDirection = new Vector3(axisX, axisY, 0);
            // TransformDirection applies only rotation, so the mirrored scale from flip does not
            // reverse the movement.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed * bloqueur;
        }
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }


    //Gère la rotation
    private void flip()
    {
        faceRight = !faceRight;
        Vector3 rotator = transform.localScale;
        rotator.x *= -1;
        transform.localScale = rotator;
    }

    //La faculter d'être immobile
    void PhaseIdle()
    {
        anima.SetInteger("Action", 0);
        axisX = 0;
        bloqueur = 0;

    }

    //La fonction Patouille Pour la patrouille (en A to B)
    void Patrouille()
    {
        anima.SetInteger("Action", 1);
        // Wrapping to index 0 after the last point makes the patrol loop through passPoint in
        // order.
        if(passState > passPoint.Length - 1) { passState = 0; }
        GameObject CurrentPoint = passPoint[passState];
        float dist = Vector3.Distance(CurrentPoint.transform.localPosition, transform.localPosition);
        // Only the x comparison steers, at full speed; once within 0.5 units (full local distance)
        // the next point becomes the target.
        if(CurrentPoint.transform.localPosition.x > transform.localPosition.x) { axisX = 1; }
        else { axisX = -1; }

        if (dist <= 0.5f) { passState += 1; }
    }

    //Gere l'attaque et le mouvement pour le calcul du combat
    void Atk()
    {
        float dist = Vector3.Distance(player.transform.position, transform.position);

        if (dist > distanceOublie) { if (Patrol == true) { stateOfMe = 1; } else { stateOfMe = 0; } }
        stateOfMe = 2;
        // Out of reach: chase animation (Action 3) and move toward the player's x.
        if (dist > portee) { anima.SetInteger("Action", 3);
            if (player.transform.position.x > transform.position.x) { axisX = 1; }
            else { axisX = -1; }
        }
        // In reach: attack animation, stop moving, and hold the state for 0.2 s through timerBack.
        if (dist <= portee) { 
            anima.SetInteger("Action", 2);
            timerBack = 0.2f;
            bloqueur = 0;
        }
        
        
    }

    //Gere la mort
    void Mort()
    {
        // Runs on every frame while HP is 0 or below; the clicAction's myCode is removed after 0.5
        // s and the enemy after 1.2 s.
        if(GetComponent<HpManager>().HP <= 0)
        {
            controller.enabled = false;
            axisX = 0;
            anima.SetBool("Death", true);
            Destroy(GetComponent<clicAction>().myCode , 0.5f);
            Destroy(gameObject, 1.2f);
        }
    }

    void EventInst()
    {
        // Parenting the spawned attack object to the enemy makes it follow the enemy.
        GameObject gj = Instantiate(AtkEventObj, FxSpawnPos.position, transform.rotation);
        gj.transform.SetParent(transform);
    }
    void EventDestru()
    {
        // -1 is below zero, so the next Mort call starts the death sequence.
        GetComponent<HpManager>().HP = -1;
    }

}
