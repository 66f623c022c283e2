/*
 * Controls the player with a CharacterController: reads joystick or keyboard input scaled by
 * multiplierCinematic, runs ground movement, jumps, double jumps and dashes, drives the Animator,
 * applies knockback from enemy hits, shows HP on a UI bar and handles death and the end-of-level
 * fade. Update runs these in a fixed order each frame; multiplier zeroes both speeds while the Eat
 * flag is set, and multiplierDeath stops Move while dead. Triggers change HP, start eating, parent
 * the player to moving platforms and pass zone values to the camera's CameraManager. rollEvent,
 * EndStart and the sautKey pair are not called in this file; they start a dash, the level change,
 * or on-screen jumps.
 */
using UnityEngine;
using UnityEngine.UI;

public class characterMouvement : MonoBehaviour {
    /// <summary>
    /// Knockback x direction, taken from the hitting enemy's axisX and reset to 0 when no knockback
    /// runs.
    /// </summary>
    private float KbDirection = 1f;
    public float speed = 6.0F;
    public float jumpSpeed = 8.0F;
    public float gravity = 20.0F;
    /// <summary>
    /// Knockback time left; while above 0 it also blocks further damage.
    /// </summary>
    public float timerKB;
    public float HpPlayer = 6f;
    public float MaxHp = 6f;
    public bool deathState;
    private Vector3 moveDirection = Vector3.zero;
    public GameObject HpContenant;
    public Image hpContenue;
    public GameObject hurtFb;
    public GameObject HealFb;
    private CharacterController controller;
    private Animator anima;
    private int multiplier = 1;
    private float myStartSpeed;
    private float myStartJumpSpeed;
    private bool faceRight = true;
    public bool jumpPressed;
    public bool jumpPressedDouble;
    private bool canJump;
    public int jumpCount;
    public int multiplierCinematic = 1;
    /// <summary>
    /// Seconds since the controller last touched ground; isGround stays true for the first 0.1 s of
    /// that.
    /// </summary>
    private float timerSol;
    private bool isGround;
    private float timerDash;
    private Vector3 dashDir;
    /// <summary>
    /// 0 while dead, which cancels all Move displacement.
    /// </summary>
    private int multiplierDeath = 1;
    private float timerChange;
    private bool startCount;
    public int sceneToLoadIndex = 1;

    public GameObject fonduFx;

    public VirtualJoystick joyStick;
    public float usedX;
    public float usedY;

    public bool sautePutain;
    private float timerPutain;
    // Use this for initialization
    void Start () {
        controller = GetComponent<CharacterController>();
        anima = GetComponent<Animator>();
        myStartSpeed = speed;
        myStartJumpSpeed = jumpSpeed;
        // The HUD objects are found by name at start, replacing any value set in the inspector.
        HpContenant = GameObject.Find("Hp Display");
        hpContenue = GameObject.Find("Hp_Fill").GetComponent<Image>();
        anima.SetBool("Eat", false);
        // The joystick is optional; without an object named Joystick only keyboard axes are used.
        if (GameObject.Find("Joystick") != null)
        {
            joyStick = GameObject.Find("Joystick").GetComponentInChildren<VirtualJoystick>();
        }
    }

    // Update is called once per frame
    void Update () {

        // The joystick is read only while its object is active, and its value is boosted by 1.2,
        // so a full tilt gives 1.2 against the keyboard's 1.
        if(joyStick != null && joyStick.gameObject.activeSelf == true)
        {
            usedX = joyStick.Horizontal() * 1.2f * multiplierCinematic;
            usedY = joyStick.Vertical() * 1.2f * multiplierCinematic;
        }
        else
        {
            usedX = Input.GetAxis("Horizontal") * multiplierCinematic;
            usedY = Input.GetAxis("Vertical") * multiplierCinematic;
        }
        
        
        // While eating, multiplier is 0 and both speeds are 0; the start speeds come back after.
        speed = myStartSpeed * multiplier;
        jumpSpeed = myStartJumpSpeed * multiplier;
        mouvement();
        animations();
        KbEvent();
        MortPlayer();
        // multiplier is set after mouvement has run, so eating changes speed on the next frame;
        // while dead it keeps its last value and no flip happens.
        if(deathState != true)
        {
            if(anima.GetBool("Eat") == false)
            {
                multiplier = 1;
                if (usedX > 0f && !faceRight)
                {
                    flip();
                }
                else if (usedX < 0f && faceRight)
                {
                    flip();
                }
            }
            else
            {
                multiplier = 0;
            }
        }
        rollDodge();
        End();
    }

    //Les Méchanisme De Control Du Perso
    void mouvement()
    {
        timerSol = Mathf.Clamp(timerSol, 0, 1f);
        if (controller.isGrounded) { timerSol = 0; }
        else { timerSol += Time.deltaTime; }
        // Example: after 0.05 s in the air isGround is still true, so a jump is still possible
        // just after leaving a ledge.
        if(timerSol >= 0.1f) { isGround = false; }
        else { isGround = true; }

        //double jump
        if (!controller.isGrounded && canJump == true && (Input.GetButtonDown("Jump") || jumpPressedDouble))
        {
            // The double jump needs jumpCount 1 and canJump, both set by a ground jump, and
            // launches at 1.3 times jumpSpeed: 8 gives 10.4.
            if (jumpCount == 1) //don'tjump when on ground
            {
                moveDirection.y = jumpSpeed + 0.3f * jumpSpeed ;
                canJump = false;
                jumpCount = 2;
            }
        }
        if(controller.isGrounded == true) { jumpCount = 0; } //Reset le nombre de saut à 0 si la position du perso = isGrounded

        //Main Mouvement Chck isGrounded
        if (isGround)
        {
            jumpCount = 0;
            //Ajoute le dash uniquement si un dash est demandée
            if(timerDash <= 0.1f) { moveDirection = new Vector3(usedX, 0, 0); }
            else { moveDirection = new Vector3(dashDir.x, 0, 0); }
            // Running speed is usedX times speed; during a dash it is dashDir.x times speed.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            //Ajoute les saut
            if (jumpCount == 0)
            {
                // GetButton is used, not GetButtonDown, so holding Jump jumps again as soon as the
                // player is back on ground.
                if (Input.GetButton("Jump") == true || jumpPressed == true)
                {
                    moveDirection.y = jumpSpeed;
                    canJump = true;
                    jumpCount = 1;
                }
            }
        }
        else
        {
            // In the air, horizontal speed follows input or the dash directly, while y keeps the
            // value built up by gravity.
            if (timerDash <= 0.1f) { moveDirection.x = usedX * speed; }
            else { moveDirection.x = dashDir.x * speed; }
            moveDirection.z = 0;
        }


        // A ground frame rebuilds y from 0 or jumpSpeed first, so gravity only builds up while
        // airborne.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime * multiplierDeath);
    }
    //Gere La Rotation
    private void flip()
    {
        faceRight = !faceRight;
        Vector3 rotator = transform.localScale;
        rotator.x *= -1;
        transform.localScale = rotator;
    }
    //Les Animations
    void animations()
    {
        // During a cinematic the speed parameter keeps its last value.
        if(multiplierCinematic == 1) { anima.SetFloat("speed", Mathf.Abs(usedX)); }
        if ((Input.GetButtonDown("Jump") || jumpPressed == true) && jumpCount == 1)
        {
            anima.SetBool("Jump", true);
        }
        else
        {
            anima.SetBool("Jump", !isGround);
        }
        // Saute Avant Le Double Jump
        if ((Input.GetButtonDown("Jump") == true || jumpPressedDouble == true) && jumpCount == 2)
        {
            anima.SetTrigger("doubleJump");
            anima.SetInteger("JumpCount", 1);
        }
        else
        {
            anima.SetInteger("JumpCount", 0);
        }

        anima.SetBool("isG", isGround);

        // Crawl shows when the stick is pushed below -0.6 or the raw vertical key is down.
        if (usedY < -0.6f || Input.GetAxisRaw("Vertical") < 0)
        {
            anima.SetBool("crawl", true);
        }
        else
        {
            anima.SetBool("crawl", false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // Damage is taken only when no knockback is running, which gives 0.3 s of protection per
        // hit. Attackers without IA_basique leave KbDirection at 0, so they do damage without a
        // push.
        if (col.tag == "Ennemis_Dam" && timerKB == 0)
        {
            HpPlayer = HpPlayer - col.gameObject.GetComponentInParent<HpManager>().AtkForce;
            timerKB = 0.3f;
            if (col.gameObject.GetComponentInParent<IA_basique>()) { KbDirection = col.gameObject.GetComponentInParent<IA_basique>().axisX; }
            Instantiate(hurtFb, transform.position, Quaternion.identity);
            HpContenant.GetComponent<Animator>().SetTrigger("Hurt");
        }
        if (col.tag == "HealItem")
        {
            // Heals half of MaxHp: 2 of 6 becomes 5, and 5 would become 8, which MortPlayer clamps
            // back to 6.
            HpPlayer = HpPlayer + MaxHp / 2;
            Destroy(col.gameObject);
            Instantiate(HealFb, transform.position, transform.rotation);
        }
        if (col.tag == "ZoneOut")
        {
            HpPlayer = 0;
        }
        if (col.tag == "Marmelade")
        {
            anima.SetBool("Eat", true);
        }
    }
    void OnTriggerStay(Collider col)
    {
       
        if (col.tag == "CamSize")
        {
            // While inside a CamSize zone, its x scale, y scale and position are passed to
            // CameraManager every frame.
            Camera.main.GetComponent<CameraManager>().nSize = col.gameObject.transform.localScale.x;
            Camera.main.GetComponent<CameraManager>().stateOfCam = col.gameObject.transform.localScale.y;
            Camera.main.GetComponent<CameraManager>().nonPlayerPos = col.gameObject.transform.position;
        }
        if (col.tag == "Plateforme")
        {
            // Parenting to the platform lets it carry the player, and isGround is forced true
            // while on it.
            transform.parent = col.transform;
            isGround = true;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "CamSize")
        {
            // Leaving the zone restores the camera's start size and state 1.
            Camera.main.GetComponent<CameraManager>().nSize = Camera.main.GetComponent<CameraManager>().startSize;
            Camera.main.GetComponent<CameraManager>().stateOfCam = 1;
        }
        if (col.tag == "Plateforme")
        {
            transform.parent = null;
            // Rotation is reset because the platform parent may have turned the player.
            transform.rotation = Quaternion.identity;
        }
    }

    private void rollDodge()
    {
        timerDash = Mathf.Clamp(timerDash, 0f, 5f);
        if (timerDash > 0) { timerDash -= Time.deltaTime; }
    }
    
    private void rollEvent()
    {
        // A dash lasts while timerDash is above 0.1, about 0.4 s, and keeps the usedX of the
        // moment of the call, so a dash with no input has zero speed.
        timerDash = 0.5f;
        dashDir = new Vector3(usedX, 0, 0);
    }

    private void KbEvent()
    {
        timerKB = Mathf.Clamp(timerKB, 0, 2);
        if (timerKB > 0)
        {
            timerKB -= Time.deltaTime;
            // Knockback moves at the current speed, so it is 0 while eating, and it pushes in the
            // direction the enemy was walking.
            transform.Translate(new Vector3(KbDirection, 0, 0) * speed * Time.deltaTime);
        }
        else { KbDirection = 0; timerKB = 0; }
    }

    private void MortPlayer()
    {
        HpPlayer = Mathf.Clamp(HpPlayer, 0, MaxHp);
        // The bar shows HP over MaxHp, so 6 of 6 HP fills it.
        hpContenue.fillAmount = (HpPlayer / MaxHp);
        if (HpPlayer <= 0)
        {
            // Save_CheckPoint.Death is called on every frame while HP is 0, and nothing in this
            // class sets deathState back to false.
            GetComponent<Save_CheckPoint>().Death();
            deathState = true;
        }
        if (deathState)
        {
            moveDirection = Vector3.zero;
            anima.SetBool("Death", true);
            multiplierDeath = 0;
        }
        else
        {
            anima.SetBool("Death", false);
            multiplierDeath = 1;
        }
    }

    public void EndStart()
    {
        startCount = true;
    }

    void End()
    {
        if(startCount == true)
        {
            timerChange += Time.deltaTime;
            fonduFx.GetComponent<Animator>().SetBool("Close", true);
        }

        // Two seconds after EndStart, with the fade running, the scene at build index
        // sceneToLoadIndex is loaded.
        if(timerChange >= 2)
        {
            Application.LoadLevel(sceneToLoadIndex);
        }
    }

    /// <summary>
    /// The first press sets a ground jump and a press after it sets a double jump; both flags stay
    /// set until sautKeyUp clears them.
    /// </summary>
    public void sautKeyDown()
    {
        if(jumpCount == 0)
        {
            jumpPressed = true;
        }
        if (jumpCount == 1)
        {
            jumpPressedDouble = true;
        }
    }

    public void sautKeyUp()
    {
        jumpPressed = false;
        jumpPressedDouble = false;
    }
}
