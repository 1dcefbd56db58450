/*
 * Plays the game's button, punch and typing sounds as one-shots on one AudioSource; Awake stores
 * the instance in _Instance for other scripts to call.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioManager _Instance;
	public AudioSource source;
	public AudioClip buttonClip;
	public AudioClip punchClip;
	public AudioClip typeClip;

	// Use this for initialization
	void Awake () {
		_Instance = this;
	}

	public void buttonSound()
	{
		source.PlayOneShot(buttonClip);
	}

	public void OnPlayerPunchSound()
	{
		source.PlayOneShot(punchClip);
	}

	public void txtWriteSound()
	{
		source.PlayOneShot(typeClip);
	}
}
