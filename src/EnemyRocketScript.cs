using UnityEngine;

public class EnemyRocketScript : MonoBehaviour
{
	public float speed = 20;
	private float damage;
	private PlayerScript player;

	/// <summary>
	/// Flies at the player, damages it on arrival and goes back to the pool.
	/// </summary>
	public void followFire(float pDamage)
	{
		damage = pDamage;
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
		Vector3 target = player.transform.position;
		LeanTween.move(gameObject, target, Vector3.Distance(target, transform.position) / speed).setOnComplete(onHit);
	}

	void onHit()
	{
		player.setDamage(damage);
		this.Recycle();
	}
}
