/*
 * Runs a mission point: when the player enters its trigger, the view cuts to the NPC camera and an
 * image for four seconds, and then the enemies are switched on. Once no objects tagged Surrender
 * remain, the win banner appears, the second civilian and the capsule are shown, and this object
 * is removed.
 */
using UnityEngine;

public class MissionPointScript : MonoBehaviour {
	public GameObject mainCam;
	public GameObject npcCam;
	public GameObject[] enemies;
	public GameObject Image;
	public GameObject youWin;
	public bool Check;
	public GameObject Civi;
	public GameObject Civi2;
	public GameObject Capsule;

	/// <summary>
	/// Until enemyActivate sets Check, this keeps its assigned value (3 by default), so the win
	/// branch cannot run before the enemies are active.
	/// </summary>
	public int enemyCount = 3;
	private bool immediate;
	void Start()
	{
		
	}
	void Update()
	{
		if (Check) {
			enemyCount = GameObject.FindGameObjectsWithTag ("Surrender").Length;
		}
			if (enemyCount == 0) {
				Invoke ("Win", 2f);
				Civi2.SetActive (true);
				Capsule.SetActive (true);
            Civi.GetComponent<bl_MiniMapItem>().DestroyItem(immediate);
            Invoke ("Destroy", 4f);
			}
	
	}
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			// Camera change
			mainCam.SetActive (false);
			npcCam.SetActive (true);
			Image.SetActive (true);
			Invoke ("enemyActivate", 4f);
		}
	}
	private void enemyActivate() 
	{
		npcCam.SetActive (false);
		mainCam.SetActive (true);
		foreach(GameObject en in enemies) {
			en.SetActive(true);
		}
		Check = true;
	}
	private void Destroy()
	{
		youWin.SetActive (false);
		Destroy (gameObject);
	}
	private void Win()
	{
		youWin.SetActive (true);
	}
	private void cam()
	{
		mainCam.SetActive (false);
		npcCam.SetActive (true);
		Image.SetActive (true);
	}
}
