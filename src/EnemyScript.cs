using UnityEngine;

public class EnemyScript : MonoBehaviour {
	public bool death;

	/// <summary>
	/// Killed by the magic effect: plays the death and removes the enemy 3 seconds later, so it no
	/// longer counts among the Surrender-tagged enemies.
	/// </summary>
	public void MagicDeath()
	{
		death = true;
		GetComponent<Animator>().SetBool("Death", true);
		Destroy(gameObject, 3f);
	}
}
