using UnityEngine;

public class DestroyCube : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Removes the block 3.5 seconds after it spawns, hit or not.
        Destroy(gameObject, 3.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnCollisionEnter(Collision col) {
        
    }
}
