using UnityEngine;

public class HumanScript : MonoBehaviour {
	// Set by HumanBehaviourScript as the civilian's animator enters a state.
	public HumanAnimationStates currentState;
}
