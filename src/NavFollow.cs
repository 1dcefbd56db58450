using UnityEngine;
using UnityEngine.AI;

public class NavFollow : MonoBehaviour {
	public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-finds the Player every frame, so a respawned player is still followed.
		Player = GameObject.FindGameObjectWithTag ("Player");
        GetComponent<NavMeshAgent>().destination = Player.transform.position;
    }
}
