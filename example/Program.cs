// The example host: it does the part that Unity and a player would. It builds the scenes that the
// scripts load (Scenes.cs), starts in "MainMenu" and reads typed commands, one a line, from
// standard input, printing what the scripts log. The first argument, if any, is the version that
// the version server stand-in answers (the game's own is 21).
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	const float frame = 0.05f;

	static void Main(string[] args)
	{
		// WWW reaches the version server stand-in on this machine through the proxy setting.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + VersionServer.Start());
		if (args.Length > 0) VersionServer.version = args[0];
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Engine.Step(0);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line.Trim());
	}

	static void Run(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		Console.WriteLine("> " + line);
		try
		{
			switch (w[0])
			{
				case "load": Application.LoadLevel(w[1]); break;
				case "click": Click(Find(w[1]), w[2], w.Skip(3).ToArray()); break;
				case "type": Type(Find(w[1]), Rest(line, 2)); break;
				case "tap": Tap(Find(w[1])); break;
				case "touch": Touch(Find(w[1]), Find(w[2])); break;
				case "drag": Drag(Find(w[1]), float.Parse(w[2])); break;
				case "place": Place(w[1], float.Parse(w[2]), float.Parse(w[3]), w.Length > 4 ? float.Parse(w[4]) : 0); break;
				case "set": Set(w[1], Rest(line, 2)); break;
				case "get": Console.WriteLine(w[1] + " = " + Show(Member(w[1], null))); break;
				case "wait": for (int i = (int)Math.Round(float.Parse(w[1]) / frame); i > 0; i--) Engine.Step(frame); break;
				case "show": ShowAll(); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine(e is IndexOutOfRangeException ? "missing words after " + w[0] : e.Message);
		}
		// A player acts once a frame at the most.
		Engine.Step(0);
		Engine.pointed = null;
	}

	static string Rest(string line, int words)
	{
		string[] parts = line.Split(new[] { ' ' }, words + 1, StringSplitOptions.RemoveEmptyEntries);
		return parts.Length > words ? parts[words] : "";
	}

	/// <summary>An active object of that name, else an inactive one, as a button's reference finds it.</summary>
	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name) ?? Engine.objects.FirstOrDefault(o => o.name == name);
		if (g == null) throw new ArgumentException("no object named " + name);
		return g;
	}

	static void Click(GameObject g, string method, string[] args)
	{
		var c = g.GetComponents<Component>().FirstOrDefault(k => k.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.Name == method));
		if (c == null) throw new ArgumentException(g.name + " has no method " + method);
		var routine = Engine.Call(c, method, args) as IEnumerator;
		if (routine != null) ((MonoBehaviour)c).StartCoroutine(routine);
	}

	static void Type(GameObject g, string text)
	{
		var input = g.GetComponent<InputField>();
		if (input == null) throw new ArgumentException(g.name + " is no input field");
		input.text = text;
		if (input.onValueChanged != null) input.onValueChanged(text);
	}

	/// <summary>A mouse press over the object: OnMouseDown, and Input and Physics.Raycast for the next frame.</summary>
	static void Tap(GameObject g)
	{
		var gui = g.GetComponent<GUITexture>();
		Rect r = gui ? gui.GetScreenRect() : new Rect(-1000, -1000, 0, 0);
		Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		if (gui && !new Rect(0, 0, Screen.width, Screen.height).Contains(Input.mousePosition)) throw new ArgumentException(g.name + " is off the screen");
		Engine.pointed = g;
		Engine.Send(g, "OnMouseDown");
	}

	/// <summary>A press over the object, the pointer moved DX pixels to the right over five frames, and a release.</summary>
	static void Drag(GameObject g, float dx)
	{
		Tap(g);
		Engine.Step(frame);
		Engine.pointed = null;
		Engine.held = true;
		for (int i = 0; i < 5; i++)
		{
			Input.mousePosition.x += dx / 5;
			Engine.Step(frame);
		}
		Engine.held = false;
	}

	/// <summary>The other object's collider enters this one, as the physics reports it.</summary>
	static void Touch(GameObject g, GameObject other)
	{
		var c3 = other.GetComponent<Collider>();
		var c2 = other.GetComponent<Collider2D>();
		if (!c3 && !c2) throw new ArgumentException(other.name + " has no collider");
		if (c3) Engine.Send(g, "OnTriggerEnter", c3);
		if (c2) { Engine.Send(g, "OnTriggerEnter2D", c2); Engine.Send(g, "OnCollisionStay2D", c2); }
	}

	/// <summary>
	/// The editor's placing of a level object, whose own code is not among the scripts: the object is
	/// put where a saved level's objects are put back, and listed as they are.
	/// </summary>
	static void Place(string name, float x, float y, float angle)
	{
		var obj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("OBJECTS/" + name), new Vector3(x, y, 0), Quaternion.identity);
		obj.transform.eulerAngles = new Vector3(0, 0, angle);
		obj.name = name;
		MainView.allobjs.Add(obj);
		RTController.InventortList.Add(obj);
	}

	/// <summary>A static field, or one reached from it, by a path such as LevelParser.mee.Uploaddone; PlayerPrefs.KEY is a stored value.</summary>
	static object Member(string path, string value)
	{
		string[] p = path.Split('.');
		if (p[0] == "PlayerPrefs" && p.Length == 2)
		{
			int n;
			if (value != null && int.TryParse(value, out n)) PlayerPrefs.SetInt(p[1], n);
			else if (value != null) PlayerPrefs.SetString(p[1], value);
			return PlayerPrefs.HasKey(p[1]) ? PlayerPrefs.All.First(kv => kv.Key == p[1]).Value : null;
		}
		System.Type t = new[] { typeof(Scenes).Assembly, typeof(LevelParser).Assembly, typeof(GameObject).Assembly }
			.SelectMany(a => a.GetTypes()).FirstOrDefault(x => x.Name == p[0]);
		if (t == null) throw new ArgumentException("no class named " + p[0]);
		object target = null;
		for (int i = 1; i < p.Length; i++)
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
			var f = t.GetField(p[i], all);
			var prop = f == null ? t.GetProperty(p[i], all) : null;
			if (f == null && prop == null) throw new ArgumentException(t.Name + " has no field " + p[i]);
			if (i == 1 && !(f != null ? f.IsStatic : prop.GetGetMethod(true).IsStatic)) throw new ArgumentException(t.Name + "." + p[i] + " is not static");
			System.Type type = f != null ? f.FieldType : prop.PropertyType;
			if (i == p.Length - 1 && value != null)
			{
				object v = Parse(value, type);
				if (f != null) f.SetValue(target, v); else prop.SetValue(target, v);
			}
			target = f != null ? f.GetValue(target) : prop.GetValue(target);
			if (target == null) return null;
			t = target.GetType();
		}
		return target;
	}

	static void Set(string path, string value)
	{
		Console.WriteLine(path + " = " + Show(Member(path, value)));
	}

	static object Parse(string value, System.Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, value);
		if (type == typeof(GameObject)) return Find(value);
		if (type == typeof(Vector3))
		{
			float[] v = value.Split(',').Select(float.Parse).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		return Convert.ChangeType(value, type);
	}

	static string Show(object v)
	{
		return v == null ? "null" : v is string ? "\"" + v + "\"" : v is System.Collections.IList ? "[" + string.Join(", ", ((IList)v).Cast<object>().Select(Show)) + "]" : v.ToString();
	}

	/// <summary>The active objects with their position and the state of their components, then PlayerPrefs.</summary>
	static void ShowAll()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var g in Engine.objects.Where(o => o.activeInHierarchy).ToList())
		{
			string s = g.name + " " + g.transform.position + (g.transform.eulerAngles.z != 0 ? " angle=" + g.transform.eulerAngles.z : "")
				+ (g.transform.localScale != Vector3.one ? " scale=" + g.transform.localScale : "") + (g.transform.parent ? " in " + g.transform.parent.name : "");
			foreach (var c in g.GetComponents<Component>().Where(k => !(k is Transform) && !(k is iTween)))
			{
				var b = c as Behaviour;
				s += " | " + c.GetType().Name + (b != null && !b.enabled ? "(off)" : "");
				bool engine = c.GetType().Assembly == typeof(GameObject).Assembly;
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(Component)))
					if (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string) || f.FieldType == typeof(Vector3) || engine && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
						s += " " + f.Name + "=" + Show(f.GetValue(c));
				var graphic = c as Graphic;
				if (graphic != null && graphic.color.a != 1) s += " alpha=" + graphic.color.a;
				var r = c as Renderer;
				if (r != null) s += " mainTexture=" + Show(r.material.mainTexture);
			}
			Console.WriteLine(s);
		}
		foreach (var kv in PlayerPrefs.All) Console.WriteLine("PlayerPrefs " + kv.Key + " = " + Show(kv.Value));
	}
}
