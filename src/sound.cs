using UnityEngine;

public class sound : MonoBehaviour {
	/*****
	 * this script is for toggling between sound on and off
	 * *****/
	public GameObject musicon;
	public GameObject musicoff;
	// Use this for initialization
	void Start () {
	
	}
	public void soundon()
	{
		// Stored as 1 for on, 0 for off; AudioListener.pause applies it to the running game.
		PlayerPrefs.SetInt ("sound",1);
        AudioListener.pause = false;
        musicon.SetActive(true);
		musicoff.SetActive (false);
        AudioManager._Instance.buttonSound();
    }
	public void soundoff()
	{
		PlayerPrefs.SetInt ("sound",0);
        AudioListener.pause = true;
        musicon.SetActive(false);
		musicoff.SetActive (true);
        AudioManager._Instance.buttonSound();
    }

}
