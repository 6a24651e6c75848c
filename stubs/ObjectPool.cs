// Stand-in for the object pool library's Recycle() extension: a recycled object goes back to its pool
// inactive, to be spawned again.
using UnityEngine;

public static class ObjectPool
{
	public static void Recycle<T>(this T obj) where T : Component
	{
		obj.gameObject.SetActive(false);
	}
}
