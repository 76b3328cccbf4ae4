using UnityEngine;

/// <summary>
/// A boss that the player's bullets bring down, as shootableScripts takes them. Bosskilled watches
/// killed.
/// </summary>
public class AIBehaviourr : MonoBehaviour
{
	public bool killed;
	public int health = 100;
	public int damage = 5;

	void OnCollisionEnter (Collision colliderother)
	{
		if (colliderother.gameObject.tag.Equals ("bullet"))
		{
			Globle.hitcount++;
			if (health > 0)
			{
				health -= damage;
			}
			if (health <= 0)
			{
				killed = true;
			}
		}
	}
}
