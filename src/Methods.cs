using UnityEngine;

public class Methods
{
	public static void playSound(AudioSource sound)
	{
		sound.Play();
	}

	public static void stopSound(AudioSource sound)
	{
		sound.Stop();
	}

	public static HudScript getHud()
	{
		return GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
	}

	/// <summary>
	/// A whole number from min to max, both included.
	/// </summary>
	public static int getRandomNumber(int min, int max)
	{
		return Random.Range(min, max + 1);
	}

	/// <summary>
	/// Yielded by a routine to wait one frame.
	/// </summary>
	public static WaitForEndOfFrame _sync(MonoBehaviour script)
	{
		return new WaitForEndOfFrame();
	}
}
