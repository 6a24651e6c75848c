using UnityEngine;

public class SwitchHandler : MonoBehaviour
{
	public GameObject levelCompleteScreen;

	public void OnLevelComplete()
	{
		levelCompleteScreen.SetActive(true);
		Debug.Log("Level complete");
	}
}
