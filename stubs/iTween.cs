// Stand-in for the iTween tweening library, written from this project's calls: each tween is a
// component on its target that runs over its time, after its delay, in the frame loop, and leaves
// the object at its end value. Easing is linear whatever ease type is named.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInExpo, easeInOutBack, easeOutElastic }

	Hashtable args;
	string kind;
	Vector3 from, to;
	float elapsed, delay, time;
	bool begun;

	/// <summary>Pairs of names and values; names are read without regard to case, as iTween does.</summary>
	public static Hashtable Hash(params object[] pairs)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i].ToString().ToLower()] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "move", args, true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", args, true); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "fade", args, true); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args, false); }

	public static void Stop(GameObject target)
	{
		foreach (var t in target.GetComponents<iTween>()) Destroy(t);
	}

	static float F(object v) { return Convert.ToSingle(v); }

	static void Launch(GameObject target, string kind, Hashtable args, bool reverse)
	{
		var t = target.AddComponent<iTween>();
		t.args = args;
		t.kind = kind;
		t.time = args.ContainsKey("time") ? F(args["time"]) : 1;
		t.delay = args.ContainsKey("delay") ? F(args["delay"]) : 0;
		if (reverse)
		{
			t.to = t.Current();
			t.from = t.Target(t.to);
			t.Apply(0);
			t.begun = true;
		}
	}

	Vector3 Current()
	{
		if (kind == "move") return IsLocal() ? transform.localPosition : transform.position;
		if (kind == "scale") return transform.localScale;
		if (kind == "value") return new Vector3(F(args["from"]), 0, 0);
		var g = GetComponent<Graphic>();
		var r = GetComponent<Renderer>();
		return new Vector3(g ? g.color.a : r ? r.material.color.a : 1, 0, 0);
	}
	bool IsLocal() { return args.ContainsKey("islocal") && (bool)args["islocal"]; }
	/// <summary>The end values that the arguments name, taken over the start where they name none.</summary>
	Vector3 Target(Vector3 start)
	{
		if (kind == "value") return new Vector3(F(args["to"]), 0, 0);
		if (kind == "fade") return new Vector3(F(args.ContainsKey("alpha") ? args["alpha"] : args["a"]), 0, 0);
		string whole = kind == "move" ? "position" : "scale";
		Vector3 v = args.ContainsKey(whole) ? (Vector3)args[whole] : start;
		if (args.ContainsKey("x")) v.x = F(args["x"]);
		if (args.ContainsKey("y")) v.y = F(args["y"]);
		if (args.ContainsKey("z")) v.z = F(args["z"]);
		return v;
	}

	void Apply(float p)
	{
		Vector3 v = from + (to - from) * p;
		if (kind == "move" && IsLocal()) transform.localPosition = v;
		else if (kind == "move") transform.position = v;
		else if (kind == "scale") transform.localScale = v;
		else if (kind == "value" && args.ContainsKey("onupdate")) Engine.Send(gameObject, (string)args["onupdate"], v.x);
		else if (kind == "fade" && GetComponent<Graphic>()) GetComponent<Graphic>().color.a = v.x;
		else if (kind == "fade" && GetComponent<Renderer>()) GetComponent<Renderer>().material.color.a = v.x;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = Current();
			to = Target(from);
		}
		float p = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		Apply(p);
		if (p < 1) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete")) Engine.Send(gameObject, (string)args["oncomplete"]);
	}
}
