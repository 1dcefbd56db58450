/*
 * Switches to a slow-motion view when a Spinner-tagged collider enters this trigger: the object
 * named CameraX takes over rendering, mainCam is hidden and game time drops to a fifth.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinnerDetection : MonoBehaviour
{

    public GameObject mainCam;
    public GameObject playerCam;
    public EnemyScript enemy;
    public Camera cam;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Spinner" && !enemy.death)
        {
            playerCam = GameObject.Find("CameraX");
            playerCam.GetComponent<Camera>().enabled = true;
            mainCam.SetActive(false);
            // Stays at 0.2 until a spinner's destroy method sets it back to 1.
            Time.timeScale = 0.2f;
        }
    }
}
