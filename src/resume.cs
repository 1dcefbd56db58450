using UnityEngine;

public class resume : MonoBehaviour {
	/******
	 * for resuming the game
	 * ********/
	public GameObject pausemenu;
	public string levelname;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
    public void OnMouseDown()
    {
        AudioManager._Instance.buttonSound();
        // Undoes exactly what Pause.OnMouseDown set.
        Time.timeScale=1f;
        AudioListener.pause = false;
        pausemenu.SetActive(false);
    }
        public void nextlevel()
        {
        AudioManager._Instance.buttonSound();
        Time.timeScale=1;
        // Stores levelname under savedlevel, then loads Level_selection at normal time scale.
        PlayerPrefs.SetString ("savedlevel",levelname);
        Application.LoadLevel("Level_selection");
        }

    
}
