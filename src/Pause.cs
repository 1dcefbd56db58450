/*
 * Clicking this object pauses the game: it plays the button sound, sets time scale to zero, pauses
 * all audio and shows the pause menu.
 */
using UnityEngine;

public class Pause: MonoBehaviour
{
    public GameObject pausemenu;
    static string outputMessage = string.Empty;
    public static string OutputMessage
    {
        set
        {
            outputMessage = value;
        }
    }

    float deltaTime = 0.0f;
    void Start()
    {
    }

    void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    public void OnMouseDown()
    {
        AudioManager._Instance.buttonSound();
        Time.timeScale = 0f;
        AudioListener.pause = true;
        pausemenu.SetActive(true);
    }
}
