/*
 * Drives the player character. Each late update reads the joystick axes and sets the run, turn and
 * jump animator flags. The class also handles punches, kicks and spinner throws, and has methods
 * that switch attack colliders and effects. Enemy hits tagged EPunch, EKick or Bullet, and calls
 * to takeDamage, lower health and update the slider. At zero, isPlayerDeath is set, which blocks
 * further damage, and the level failure is scheduled through GameController.
 */
using UnityEngine.UI;
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	private float h;
	public float v;
	public float speed = 10f;
	public float jumpSpeed = 100f;
	private Rigidbody rigi;
	private Animator anim;
	private int randomAction;
    public HulkAnimationStates currentState;
    private EnemyScript enemy;
    public EnemyAnimationStates enemyStates;
    public int startingHealth = 100;                            
    public float flashSpeed = 5f;
    public int currentHealth;
    public Slider healthSlider;
    public Slider rageSlider;
    public Image DamageImage;
    public Color flashColor = new Color(1f, 0f, 0f, 0.1f);
    public bool damage;
    public int amount = 5;
    public int random;
    public bool grounded = false;
    public bool readytoLand = false;
    public GameObject punch;
    public GameObject kick;

    /// <summary>
    /// Update adds idleTime per second to timer only while currentState is HULK_ACTION_SET_IDLE;
    /// with idleTime 1, two idle seconds give 2. Nothing here resets it.
    /// </summary>
    public float idleTime = 1f;
    public float timer = 0f;
    public GameObject punchButton;
    public GameObject kickButton;
    public CharacterController cc;


    public bool flying = false;
    public GameObject flyingButton;
    public float shootSpeed = 100f;
    public GameObject spinner;
    public GameObject spinner2;
    public GameObject spinner3;
    public GameObject spinnerShooter;
    public GameObject spinnerShooter2;
    public GameObject spinnerShooter3;
    public GameObject rayCaster;
    public float rayheight = 5f;
    /// <summary>
    /// Spinner ammunition: animate only fires Throw while this is non-zero, Throw lowers it by one,
    /// and Update copies it into spinnerText.
    /// </summary>
    public float spinnerNumber = 15;
    public Text spinnerText;
    public bool isPlayerDeath;
    public GameObject playerCam;
    public GameObject mainCam;
    public bool LockedOn;
    bool isAdsShown;

    public Transform leftPos;
    public Transform rightPos;

    public GameObject _effectEyesRay;
    public GameObject _effectArmShoot;
    public GameObject _effectPuch;
    public GameObject _effectKick;
    public GameObject _effectFlying;

    void Awake ()
    {

        // Set in Awake so the value is ready before any Start method reads it.
        currentHealth = startingHealth;
    }

    void Start()
    {
        // LateUpdate reads cc.isGrounded every frame, so a CharacterController must be on this
        // object.
        cc = gameObject.GetComponent<CharacterController>();
        anim = gameObject.GetComponent<Animator>();
        rigi = gameObject.GetComponent<Rigidbody>();
        isPlayerDeath = false;
    }

    void Update()
    {
        if (spinnerText)
        {
            spinnerText.text = spinnerNumber.ToString();
        }

        if (currentState == HulkAnimationStates.HULK_ACTION_SET_IDLE)
        {
            timer += idleTime * Time.deltaTime;
        }
        
    }

    public void OnEyeEffect(bool val)
    {
        _effectEyesRay.SetActive(val);
    }

    public void OnPunchEffectEnable()
    {
        if (_effectPuch)
        {
            _effectPuch.SetActive(true);
        }
    }

    public void OnPunchEffectDisable()
    {
        if (_effectPuch)
        {
            _effectPuch.SetActive(false);
        }
    }

    public void OnKickEffectEnable()
    {
        if (_effectKick)
        {
            _effectKick.SetActive(true);
        }
    }

    public void OnKickEffectDisable()
    {
        if (_effectKick)
        {
            _effectKick.SetActive(false);
        }
    }

    public void OnAryShooting(bool val)
    {
        anim.SetBool("ArmShooting", val);
    }

    public void OnLeftShoot()
    {
        Instantiate(_effectArmShoot, leftPos.position, leftPos.rotation);
    }

    public void OnRightShoot()
    {
        Instantiate(_effectArmShoot, rightPos.position, rightPos.rotation);
    }


    void LateUpdate()
    {
		h = ETCInput.GetAxis ("Horizontal");
		v = ETCInput.GetAxis ("Vertical");

        // Moving forward or standing still clears both turn flags. With v = 0 and h = 0.5, only
        // TurnRight is set, and Run keeps its previous value.
        if (cc.isGrounded && v != 0)
        {
            anim.SetBool("Run", true);
            anim.SetBool("TurnRight", false);
            anim.SetBool("TurnLeft", false);
        }
        if (cc.isGrounded && v == 0 && h == 0)
        {
            anim.SetBool("Run", false);
            anim.SetBool("TurnRight", false);
            anim.SetBool("TurnLeft", false);
        }
        if (cc.isGrounded && v == 0 && h > 0)
        {
            anim.SetBool("TurnRight", true);
        }
        if (cc.isGrounded && v == 0 && h < 0)
        {
            anim.SetBool("TurnLeft", true);
        }
        // While airborne and neither flying nor dead, the jump flag and flying button stay on and
        // JumpEffect's flag is reset each frame; the grounded branch below turns them off again.
        if (!cc.isGrounded && flying == false && !isPlayerDeath)
        {
            anim.SetBool("Jump", true);
            JumpEffect.isEffectApply = false;
            if (flyingButton)
            {
                flyingButton.SetActive(true);
            }
        }
        if (cc.isGrounded && flying == false && !isPlayerDeath)
        {
            anim.SetBool("Jump", false);
            if (flyingButton)
            {
                flyingButton.SetActive(false);
            }
        }
    }

    public void playerAction()
    {
      
        // Integer Random.Range excludes the upper bound, so randomAction is 0 or 1; both branches
        // fire the same Punch trigger.
        randomAction = Random.Range(0, 2);
        Debug.Log("Rang===" + randomAction);
        if (randomAction == 0)
        {
            anim.SetTrigger("Punch");
        }
        else if (randomAction == 1)
        {
            anim.SetTrigger("Punch");
        }
       
    }
	public void Punch()
	{
		anim.SetTrigger ("Punch");
	}
	public void Kick()
	{
		anim.SetTrigger ("Kick");
	}
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "EPunch" || other.gameObject.tag == "EKick")
        {
            if (!isPlayerDeath)
            {
                random = Random.Range(0, 2);
                anim.Play("Hitimpact");
                AudioManager._Instance.OnPlayerPunchSound();
                // Each hit costs amount, which is 5 by default, so from 100 health the twentieth
                // hit reaches 0 and starts the death sequence.
                currentHealth -= amount;
                healthSlider.value = currentHealth;


                if (currentHealth <= 0)
                {
                    isPlayerDeath = true;
                    anim.SetBool("Death", true);
                    AudioListener.pause = true;
                    // Audio is paused at death, and the failure call runs 5.5 seconds after the
                    // death flag is set.
                    Invoke("_levelFailed", 5.5f);
                }
            }
        }
       
    }

    void _levelFailed()
    {
        GameController.Instance.OnFail();
    }
	/// <summary>
	/// Uses the caller's amount instead of the field. Unlike trigger hits, it plays no hit sound
	/// and leaves audio running.
	/// </summary>
	public void takeDamage (int amount, Vector3 hitpoint)
	{
        if (!isPlayerDeath)
        {
            anim.Play("Hitimpact");
            currentHealth -= amount;
            healthSlider.value = currentHealth;
            if (currentHealth <= 0)
            {

                anim.SetBool("Death", true);


                isPlayerDeath = true;

                Invoke("_levelFailed", 5.5f);
            }
        }
      }
     
	/// <summary>
	/// Only sets the jump flag and hides the attack buttons; LateUpdate clears the flag once cc
	/// reports grounded.
	/// </summary>
	public void Jump()
	{
		anim.SetBool ("Jump",true);
        punchButton.SetActive(false);
        kickButton.SetActive(false);
    }
    /// <summary>
    /// Hides every non-null entry of GameController's extraUI. A bullet death calls this after 3
    /// seconds, before the 5.5 second failure.
    /// </summary>
    private void OnHideUI()
    {
        for(int i=0;i<GameController.Instance.extraUI.Length;i++)
        {
            if(GameController.Instance.extraUI[i])
            {
                GameController.Instance.extraUI[i].SetActive(false);
            }
        }
    }

	void OnCollisionEnter(Collision collision)
	{
        if (collision.gameObject.tag == "Bullet" && !isPlayerDeath)
        {

            anim.Play("Hitimpact");
            currentHealth -= amount;
            healthSlider.value = currentHealth;
            if (currentHealth <= 0)
            {
                anim.SetBool("Death", true);
                isPlayerDeath = true;
                Invoke("OnHideUI", 3);
                Invoke("_levelFailed", 5.5f);
            }
        }
    }

	/// <summary>
	/// These switch the colliders on the punch and kick objects; each collider stays in whichever
	/// state it was last set to.
	/// </summary>
	void CollisionOn()
    {
        punch.GetComponent<Collider>().enabled = true;
    }

    void CollisionOff()
    {
        punch.GetComponent<Collider>().enabled = false;
    }

    void CollisionOnK()
    {
        kick.GetComponent<Collider>().enabled = true;
    }

    void CollisionOffK()
    {
        kick.GetComponent<Collider>().enabled = false;
    }

    void downForce()
    {
        // Pushes the rigidbody down with jumpSpeed as force, 100 by default.
        rigi.AddForce(Vector3.down * jumpSpeed);
    }
    public void animate()
    {
        // The throw animation is requested only while spinners remain; Throw itself does not check
        // the count.
        if (spinnerNumber != 0)
        {
            anim.SetTrigger("Throw");
        }
    }
    public void Throw()
    {
        // Game time runs at 80 percent from here on.
        Time.timeScale = 0.8f;
        spinnerNumber--;
        // Three spinners spawn at their shooter points with the player's rotation, and each is
        // pushed along transform.forward by shootSpeed.
        GameObject s1 = Instantiate(spinner, spinnerShooter.transform.position, transform.rotation);
        s1.GetComponent<Rigidbody>().AddForce(transform.forward * shootSpeed);
        GameObject s2 = Instantiate(spinner2, spinnerShooter2.transform.position, transform.rotation);
        s2.GetComponent<Rigidbody>().AddForce(transform.forward * shootSpeed);

        GameObject s3 = Instantiate(spinner3, spinnerShooter3.transform.position, transform.rotation);
        s3.GetComponent<Rigidbody>().AddForce(transform.forward * shootSpeed);

        RaycastHit hit;
        Ray ray = new Ray(rayCaster.transform.position, rayCaster.transform.forward);
        Debug.DrawRay(rayCaster.transform.position, rayCaster.transform.forward* rayheight);
        // The ray reaches rayheight units from rayCaster, 5 by default, and only a Target hit
        // changes cameras.
        if (Physics.Raycast(ray, out hit, rayheight))
        {
            if (hit.collider.tag == "Target")
            {
               
                // CameraX is found by name at hit time. Invoke uses scaled time, so at 0.2 the
                // one-second wait lasts about five real seconds.
                playerCam = GameObject.Find("CameraX");
                playerCam.GetComponent<Camera>().enabled =true;
                Time.timeScale = 0.2f;
                mainCam.SetActive(false);
                playerCam.SetActive(true);
                Invoke("wait", 1f);
            }
            else if(hit.collider.tag == "RobotEnemy")
            {
               
            }
            
        }
    }
    /// <summary>
    /// Finds CameraX again and disables its camera only if it still exists; the object stays active so
    /// that the next cut can find it.
    /// </summary>
    void wait()
    {
        Debug.Log("Calling this");
        if (GameObject.Find("CameraX"))
        {
            playerCam = GameObject.Find("CameraX");
            playerCam.GetComponent<Camera>().enabled = false;
        }
        // mainCam comes back even when CameraX is gone, and the time scale is left unchanged here.
        mainCam.SetActive(true);
    }
}
