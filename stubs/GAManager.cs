// Stand-in for the analytics manager: design events are written to the log, and nothing is sent.
using UnityEngine;

public class GAManager : MonoBehaviour
{
	public void LogDesignEvent(string eventName)
	{
		Debug.Log("Design event: " + eventName);
	}
}
