using UnityEngine;
using System.Collections.Generic;

public class PoolHandler : SingeltonBase<PoolHandler>
{
	private List<EnemyRocketScript> rockets = new List<EnemyRocketScript>();

	/// <summary>
	/// Reuses a rocket that went back to the pool, or makes a new one.
	/// </summary>
	public EnemyRocketScript getEnemyRocket(Vector3 position)
	{
		EnemyRocketScript rocket = rockets.Find(r => !r.gameObject.activeSelf);
		if(rocket == null)
		{
			rocket = new GameObject("EnemyRocket").AddComponent<EnemyRocketScript>();
			rockets.Add(rocket);
		}
		rocket.transform.position = position;
		rocket.gameObject.SetActive(true);
		return rocket;
	}
}
