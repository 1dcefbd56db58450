using UnityEngine;

public class TaskCloseScript : MonoBehaviour {
    public GameObject image;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Public so a UI button can hide the panel.
    /// </summary>
    public void close()
    {
        image.SetActive(false);
    }
}
