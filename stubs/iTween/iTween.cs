// Stand-in for iTween: Hash makes a table of name/value pairs, and MoveBy moves an object by x/y/z
// over "time" seconds after "delay" (names in any case), with linear easing. One move runs on an
// object at a time: a move that starts as the same move is running is dropped, another one stops
// the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 amount;
	float delay, duration, elapsed, done;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.amount = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
		tween.delay = Number(args, "delay");
		tween.duration = args.ContainsKey("time") ? Number(args, "time") : 1;
	}

	static float Number(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running)
			foreach (iTween other in GetComponents<iTween>())
				if (other.running && other.enabled)
				{
					bool same = (other.amount - amount).magnitude == 0 && other.delay == delay && other.duration == duration;
					iTween stop = same ? this : other;
					stop.enabled = false;
					Destroy(stop);
					if (same) return;
				}
		running = true;
		float part = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
		transform.position = transform.position + amount * (part - done);
		done = part;
		if (part >= 1) Destroy(this);
	}
}
