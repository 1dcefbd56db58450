/*
 * Throws a spinner: animate fires the Throw animator trigger, and Throw spawns a spinner copy at
 * Captain's position and rotation.
 */
using UnityEngine;

public class SpinnerThrow : MonoBehaviour
{
    public GameObject spinner;
    public GameObject Captain;
    public Animator anim;
    public float shootSpeed = 50f;


    // Use this for initialization

    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }

    public void animate()
    {
        anim.SetTrigger("Throw");
    }

    void Throw2()
    {
        Debug.Log("Throw");
    }
    void Throw()
    {

        GameObject shoot = Instantiate(spinner, Captain.transform.position, Captain.transform.rotation);
        // The spinner prefab needs a Rigidbody. With the default force mode, shootSpeed acts as a
        // force, not a speed.
        shoot.GetComponent<Rigidbody>().AddForce(Captain.transform.forward * shootSpeed);
    }
}
