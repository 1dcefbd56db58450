using UnityEngine;

public class restartlevel : MonoBehaviour {
	/*****this is for restarting the level ******/
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnMouseDown()
    {
        AudioManager._Instance.buttonSound();
        // Undo pause state first; time scale and audio pause survive the scene reload.
        AudioListener.pause = false;
        Time.timeScale = 1f;
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
