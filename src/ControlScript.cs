using UnityEngine;

public class ControlScript : MonoBehaviour
{
	public GameObject bloodSplat;

	public void animateBloodSplat(Vector3 position)
	{
		bloodSplat.transform.position = position;
		bloodSplat.SetActive(true);
	}
}
