using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// The instance goes with its level, so the next level makes its own.
			if(instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
