using UnityEngine;

public class playgame : MonoBehaviour {

	// Use this for initialization
	void Start () {

       
        
        // Resets time scale on scene load, since pause and throw slow-downs persist across scenes.
        Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnMouseDown()
    {
        AudioManager._Instance.buttonSound();
        Application.LoadLevel("Mode Selection");
            
    }
    public void OnMouseDown2()
    {
      
        Application.LoadLevel("MainMenu");

    }
}
