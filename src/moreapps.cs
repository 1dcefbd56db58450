using UnityEngine;

public class moreapps : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Plays the click, then opens UserPreferences.moreAppsLink outside the game.
    /// </summary>
    public void OnMouseDown()
    {
        AudioManager._Instance.buttonSound();
        Application.OpenURL(UserPreferences.moreAppsLink);
    }
}
