using UnityEngine;

public class GameController : MonoBehaviour {
	public static GameController Instance;
	// Hidden by PlayerScript when a bullet kills the hero.
	public GameObject[] extraUI;
	public GameObject levelFailed;

	// Use this for initialization
	void Awake () {
		Instance = this;
	}

	public void OnFail()
	{
		levelFailed.SetActive(true);
	}
}
