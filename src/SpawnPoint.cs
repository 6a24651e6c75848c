using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
	public bool isUsed;
	public Transform spawnPoint, ReachPoint;
}
