using UnityEngine;

public class MineItemScript : MonoBehaviour
{
	public float Damage;

	public void onRecycle()
	{
		this.Recycle();
	}
}
