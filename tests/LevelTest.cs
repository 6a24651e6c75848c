using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's level and reads the log that the level writes.
/// </summary>
public class LevelTest
{
	private StringWriter log = new StringWriter();

	public LevelTest()
	{
		Console.SetOut(log);
	}

	protected int logged(string line)
	{
		return log.ToString().Split(Environment.NewLine).Count(l => l == line);
	}

	protected static int animState(EnemyScript enemy)
	{
		return enemy.anim.GetComponent<Animator>().GetInteger("state");
	}

	protected static Transform point(float x, float z)
	{
		Transform point = new GameObject("Point").transform;
		point.position = new Vector3(x, 0, z);
		return point;
	}
}
