using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public float health;
	public ControlScript controlScript;

	public bool isPlayerDead()
	{
		return health <= 0;
	}

	public void setDamage(float damage)
	{
		health -= damage;
		Debug.Log("Player hit for " + damage + ", health " + health);
	}
}
