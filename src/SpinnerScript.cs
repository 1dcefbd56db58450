/*
 * Runs a thrown spinner. It plays its particle effect on each collision, deals 100 damage to
 * RobotEnemy targets, and removes itself half a second after a hit or three seconds after
 * spawning, restoring normal time scale as it goes.
 */
using UnityEngine;

public class SpinnerScript : MonoBehaviour
{

    private ParticleSystem par;
    public GameObject Camera;
    public GameObject MainCamera;

    // Use this for initialization
    void Start()
    {
        par = GetComponent<ParticleSystem>();

        Invoke("destroy", 3);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            Invoke("destroy", 0.5f);
        }
        else if (collision.gameObject.tag == "RobotEnemy")
        {
            collision.gameObject.GetComponent<EnemyAI>().Damage(100);
        }
        par.Play();
        if (collision.gameObject.tag == "Ground" || collision.gameObject.tag == "Street")
        {
            Invoke("destroy", 0.5f);
        }
        // This line is unconditional, so every collision schedules removal, whatever the tag
        // checks above found.
        Invoke("destroy", 0.5f);
    }

    void destroy()
    {
        // This undoes the 0.2 slow motion set by SpinnerDetection.
        Time.timeScale = 1f;
        Destroy(gameObject);
    }
    void cam()
    {
        MainCamera.SetActive(true);
    }
}
