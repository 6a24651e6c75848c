/*
 * Steps a player through a three-screen control intro. Enabling it resets the analytics path
 * string and the step flags, and after 2 s it shows screen 1 with only the move joystick enabled.
 * setScreen1False, setScreen2False and setScreen3 then advance the steps, enabling the rotate
 * joystick and later the fire button. Each step appends its name to Constants.EventStringTutorial
 * and logs the whole path, so the events grow as Tutorial, then Tutorial:JoyStickMove, then
 * Tutorial:JoyStickMove:JoyStickRotate.
 */
using UnityEngine;
using System.Collections;


public class GameIntro : MonoBehaviour {
	public GameObject screen1;
	public GameObject screen2;
	public GameObject screen3;

	public CNJoystick moveJoystick;
	public CNJoystick rotateJoyStick;
	public tk2dButton fireButton;
	private bool isDone;
	private bool Screen2;
	
	
	// Use this for initialization
	void Start () 
	{

	}


	void OnEnable()
	{
		// Resetting the string and the step flags here restarts the path each time the intro is enabled.
		Constants.EventStringTutorial = "Tutorial";
		Screen2 = isDone = false;
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);	
		StartCoroutine(screen1Routine());
	}

	void OnDisable()
	{
	
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	IEnumerator screen1Routine()
	{
		yield return new WaitForSeconds(2);
		screen1.SetActive(true);
		moveJoystick.enabled=true;
		rotateJoyStick.enabled=false;
		Constants.EventStringTutorial+= ":JoyStickMove";		
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
	}
	IEnumerator screen1RoutineFalse()
	{
		yield return new WaitForSeconds(3);
		screen1.SetActive(false);
	}
	IEnumerator screen2Routine()
	{
		yield return new WaitForSeconds(6);
		screen2.SetActive(true);
		screen1.SetActive(false);
	}
	IEnumerator screen2RoutineFalse()
	{
		yield return new WaitForSeconds(3);
		screen2.SetActive(false);
	}
	IEnumerator screen3RoutineFalse()
	{
		yield return new WaitForSeconds(5);
		screen3.SetActive(false);
	}
	/// <summary>
	/// Acts only while screen 1 is showing. Screen2 keeps the rotate step and its event to a single
	/// run, while screen 1 hides after 3 s and screen 2 appears after 6 s.
	/// </summary>
	void setScreen1False()
	{
		if(screen1.activeSelf)
		{
			StartCoroutine(screen1RoutineFalse());
			if(Screen2!=true)
			{
				Screen2=true;
				StartCoroutine("screen2Routine");	
				Constants.EventStringTutorial+=":JoyStickRotate";
				SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);	
				rotateJoyStick.enabled=true;

			}
		}
	}
	void setScreen2False()
	{
		if(screen2.activeSelf)
		{
			StartCoroutine(screen2RoutineFalse());
		}
	}
	void setScreen3False()
	{
		screen3.SetActive(false);
	}
	/// <summary>
	/// isDone makes this run once per enable. Stopping screen2Routine by its string name works
	/// because it was started with that name, so a pending screen 2 no longer appears.
	/// </summary>
	public void setScreen3()
	{
		if(!isDone)
		{
			isDone=true;
			StopCoroutine("screen2Routine");
			screen2.SetActive(false);
			screen1.SetActive(false);
			StartCoroutine(screen3RoutineFalse());
			fireButton.enabled=true;
			Constants.EventStringTutorial+=":UseKnife";
			SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);	
		}
	}
}
