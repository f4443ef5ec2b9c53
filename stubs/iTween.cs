// Replacement for the iTween library, which no registry serves: own code written from the game's
// calls. Each tween is a component that the engine's frames update until it is done or stopped.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutBounce, easeOutElastic }
	public enum LoopType { loop, pingPong }

	Vector3 from, to;
	Action<Vector3> apply;
	float time, elapsed;
	EaseType ease;
	LoopType? loop;

	/// <summary>
	/// Keys are matched without regard to case.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		bool local = true.Equals(args["islocal"]);
		Vector3 from = local ? transform.localPosition : transform.position;
		Vector3 to = args.Contains("position") ? (Vector3)args["position"] : from;
		Launch(target, args, from, to, v => { if (local) transform.localPosition = v; else transform.position = v; });
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		// A "scale" key is ignored here, unlike in iTween. Only x, y and z change the target.
		Launch(target, args, transform.localScale, transform.localScale, v => transform.localScale = v);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		// A "rotation" key is ignored here, unlike in iTween. Only x, y and z set the target
		// angles.
		Launch(target, args, transform.rotation.eulerAngles, transform.rotation.eulerAngles, v => transform.rotation.eulerAngles = v);
	}

	public static void Stop(GameObject target)
	{
		foreach (Component tween in target.components.FindAll(c => c is iTween))
		{
			Destroy(tween);
		}
	}

	/// <summary>
	/// "x", "y" and "z" replace that axis of the target; "speed", in units a second, gives the time.
	/// </summary>
	static void Launch(GameObject target, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> apply)
	{
		if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.apply = apply;
		tween.time = args.Contains("speed") ? (to - from).magnitude / Convert.ToSingle(args["speed"]) : args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
		// Without an easetype this stub runs linear, while iTween's own default is easeOutExpo.
		tween.ease = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.loop = (LoopType?)args["looptype"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		if (loop == null && t >= 1)
		{
			apply(to);
			Destroy(this);
			return;
		}
		if (loop == LoopType.loop)
		{
			t %= 1;
		}
		if (loop == LoopType.pingPong)
		{
			t %= 2;
			t = t > 1 ? 2 - t : t;
		}
		apply(from + (to - from) * Ease(t));
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.easeOutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeOutElastic:
				return t == 0 || t == 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
			case EaseType.easeOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
				if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
			default:
				return t;
		}
	}
}
