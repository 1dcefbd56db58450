using UnityEngine;

public class JumpEffect : MonoBehaviour {
	// Cleared by PlayerScript while the hero is in the air.
	public static bool isEffectApply;
}
