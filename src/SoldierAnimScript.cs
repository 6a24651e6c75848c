using UnityEngine;

public class SoldierAnimScript : MonoBehaviour
{
	public void setAnimState(int state)
	{
		GetComponent<Animator>().SetInteger("state", state);
	}
}
