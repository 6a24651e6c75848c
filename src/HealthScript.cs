using UnityEngine;

/// <summary>
/// An enemy's health bar; renderObject is the bar itself.
/// </summary>
public class HealthScript : MonoBehaviour
{
	public GameObject renderObject;

	public void setHealth(float health)
	{
		renderObject.transform.localScale = new Vector3(health, 1, 1);
	}
}
