/*
 * Chases and punches the player while the player stays inside this object's trigger and
 * enemyScript does not report death. Update looks up the player by tag each frame, and
 * OnTriggerStay uses that reference to measure distance, set the Run and Punch animations and call
 * Move. Punches are gated by canAttack, which is restored three seconds later.
 */
using UnityEngine;
using UnityEngine.AI;

public class DetectPlayer : MonoBehaviour {

    public Animator anim;
    public NavMeshAgent nav;
    public NavFollow navFollow;
    public Transform enemy;
    public GameObject player;
    public float distance;
    public EnemyScript enemyScript;
    public float random;
    public float distancemin = 1f;
    public GameObject captain;
    public CharacterController cc;
    public float speed = 10.0f;
    /// <summary>
    /// Cleared when a punch starts; OnAttacking sets it back only if the enemy is still alive, so a
    /// dead enemy never punches again.
    /// </summary>
    private bool canAttack = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    private void OnTriggerStay(Collider other)
    {

        if(other.gameObject.tag == "Player" && !enemyScript.death)
        {          
            distance = Vector3.Distance(enemy.position, player.transform.position);
            anim.SetBool("Run", true);
            Move();
            enemy.LookAt(player.transform.position);
            if (distance < distancemin && !enemyScript.death)
            {
                anim.SetBool("Run", false);
                enemy.LookAt(player.transform.position);
                if (canAttack)
                {
                    canAttack = false;
                    anim.SetTrigger("Punch");
                    Invoke("OnAttacking", 3f);
                }
            }
        }
    }

    private void OnAttacking()
    {
        if (!enemyScript.death)
        {
            canAttack = true;
        }
    }

    public void Move()
    {
        if (distance > distancemin && cc.isGrounded)
        {      
            anim.SetBool("Shoot", false);
            float step = speed * Time.deltaTime;
            // Heads toward captain, not the player. The step is speed times frame time, e.g. 10 ×
            // 0.02 s = 0.2 units per frame, and MoveTowards does not overshoot.
            enemy.position = Vector3.MoveTowards(enemy.position, captain.transform.position, step);
        }
    }

    void punch()
    {
        anim.SetTrigger("Punch");
    }
}
