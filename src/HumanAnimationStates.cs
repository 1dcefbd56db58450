/// <summary>
/// The civilian's two animator states, as HumanScript records them.
/// </summary>
public enum HumanAnimationStates
{
	HUMAN_ACTION_SET_IDLE,
	HUMAN_ACTION_SET_RUN
}
