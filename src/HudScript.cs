using UnityEngine;

public class HudScript : MonoBehaviour
{
	public GameObject cameraEffect, newUnitScreen, distanceShotScreen, gameOverScreen;
	public SwitchHandler switchHandler;

	public void onNewUnitSpawn()
	{
		newUnitScreen.SetActive(true);
		Debug.Log("New unit: " + Constants.NEW_UNIT_NAME);
	}

	public void ShowDistanceShot()
	{
		distanceShotScreen.SetActive(true);
	}

	public void gameOver()
	{
		gameOverScreen.SetActive(true);
		Debug.Log("Game over");
	}
}
