/*
 * Swaps an object for its physics pieces on the first hit by hiding the mesh, freezing the
 * rigidbody and activating PhysicsObjects; OnEnable undoes this so the object can be reused.
 */
using UnityEngine;

public class RFX4_ReplaceModelOnCollision : MonoBehaviour {

    public GameObject PhysicsObjects;
    bool isCollided;
    Transform t;

    void OnCollisionEnter(Collision collision)
    {

        // Only the first hit swaps the model; later hits go straight to the enemy check.
        if (!isCollided)
        {
            isCollided = true;
            PhysicsObjects.SetActive(true);
            MeshRenderer mr = GetComponent<MeshRenderer>();
            if (mr != null)
            {
                mr.enabled = false;
            }
            Rigidbody rb = GetComponent<Rigidbody>();
            rb.isKinematic = true;
            rb.detectCollisions = false;
        }

        // Parentless hits are ignored, so the parent name lookups below never read null.
        if (collision.gameObject.transform.parent == null)
        {
            return;
        }

        Debug.Log("Ahan "+collision.gameObject.transform.parent.name);
        if (collision.gameObject.transform.parent.name == "EnemyRanged") {
            Debug.Log("Ahan " + collision.gameObject.transform.parent.name);
            collision.gameObject.transform.parent.gameObject.GetComponent<EnemyScript>().MagicDeath();
        }
    }

    void OnEnable()
    {
        // Resetting here lets a re-enabled object collide and swap again.
        isCollided = false;
        PhysicsObjects.SetActive(false);
        MeshRenderer mr = GetComponent<MeshRenderer>();
        if (mr != null)
        {
            mr.enabled = true;
        }
        Rigidbody rb = GetComponent<Rigidbody>();
        rb.isKinematic = false;
        rb.detectCollisions = true;
    }

}
