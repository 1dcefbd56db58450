using UnityEngine;

public class quitdialogueopen : MonoBehaviour {
	/**************
	 * This script is to open the quit dialog box by pressing the escape button
	 *************/
	public GameObject exitdialoguebox;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        AudioListener.pause = false;
        // GetKey stays true while held; the activeSelf check keeps the click from replaying each
        // frame.
        if (Input.GetKey (KeyCode.Escape) && exitdialoguebox.activeSelf == false ) {
            AudioManager._Instance.buttonSound();
            exitdialoguebox.SetActive(true);
				}
	}
}
