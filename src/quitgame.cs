using UnityEngine;

public class quitgame : MonoBehaviour {
	/************
	 * to quit or exit game
	 ***********/

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void exitgame()
    {
        AudioManager._Instance.buttonSound();
        // Ignored in the Unity editor; only a built player exits.
        Application.Quit();
    }
}
