using UnityEngine;

public class EnemyAI : MonoBehaviour {
	public int health = 100;

	/// <summary>
	/// The robot is destroyed once its health reaches 0.
	/// </summary>
	public void Damage(int amount)
	{
		health -= amount;
		if (health <= 0)
		{
			Destroy(gameObject);
		}
	}
}
