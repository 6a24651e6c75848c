// Stand-in for the LeanTween tweening library: move, scale and rotateY tween in a straight line over
// scaled time, run by the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
	internal GameObject obj;
	internal Func<Action<float>> start;
	internal Action<float> apply;
	internal float time, delay, passed;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}
}

public class LeanTween
{
	internal static List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr add(GameObject obj, float time, Func<Action<float>> start)
	{
		LTDescr tween = new LTDescr { obj = obj, time = time, start = start };
		tweens.Add(tween);
		return tween;
	}

	public static LTDescr move(GameObject obj, Vector3 to, float time)
	{
		return add(obj, time, () =>
		{
			Vector3 from = obj.transform.position;
			return t => obj.transform.position = from + (to - from) * t;
		});
	}

	public static LTDescr scale(GameObject obj, Vector3 to, float time)
	{
		return add(obj, time, () =>
		{
			Vector3 from = obj.transform.localScale;
			return t => obj.transform.localScale = from + (to - from) * t;
		});
	}

	public static LTDescr rotateY(GameObject obj, float to, float time)
	{
		return add(obj, time, () =>
		{
			Vector3 from = obj.transform.eulerAngles;
			return t => obj.transform.eulerAngles = new Vector3(from.x, from.y + (to - from.y) * t, from.z);
		});
	}

	public static void cancel(GameObject obj)
	{
		tweens.RemoveAll(tween => ReferenceEquals(tween.obj, obj));
	}

	public static bool isTweening(GameObject obj)
	{
		return tweens.Exists(tween => ReferenceEquals(tween.obj, obj));
	}

	internal static void update()
	{
		foreach(LTDescr tween in tweens.ToArray())
		{
			tween.passed += Time.deltaTime;
			if(!tweens.Contains(tween) || tween.passed < tween.delay)
			{
				continue;
			}
			if(tween.apply == null)
			{
				tween.apply = tween.start();
			}
			float t = tween.time > 0 ? Math.Min(1, (tween.passed - tween.delay) / tween.time) : 1;
			tween.apply(t);
			if(t >= 1)
			{
				tweens.Remove(tween);
				if(tween.onComplete != null)
				{
					tween.onComplete();
				}
			}
		}
	}
}
