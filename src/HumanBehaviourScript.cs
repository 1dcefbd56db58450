/*
 * On entering an animator state, copies the configured state value into the animated object's
 * HumanScript.
 */
using UnityEngine;

public class HumanBehaviourScript : StateMachineBehaviour
{
	protected HumanScript human;

	public HumanAnimationStates humanStates;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// The component lookup runs only once, then the cached reference is reused.
		if (human == null)
		{
			human = animator.gameObject.GetComponent<HumanScript>();
		}
		human.currentState = humanStates;
	}
}
