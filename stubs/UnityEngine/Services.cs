// Stand-in for the Unity engine's services and built-in components that this project's scripts use:
// Application, PlayerPrefs (kept in memory), Resources, Input and Physics (answered from what the
// host says is under the pointer), WWW (a real HTTP GET), cameras, renderers, GUI elements, sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName { get { return Engine.scenes.Count > 0 ? Engine.scenes[loadedLevel].Key : ""; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { Engine.LoadLevel(Engine.scenes[index].Key); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> store = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return store.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static IEnumerable<KeyValuePair<string, object>> All { get { return store; } }
	}

	public static class Resources
	{
		/// <summary>What the host registered under the path, else a blank placeholder object of that name.</summary>
		public static Object Load(string path)
		{
			Object o;
			// A path that was never registered gives a placeholder in this stub; Unity's
			// Resources.Load returns null for it.
			if (!Engine.resources.TryGetValue(path, out o))
				Engine.resources[path] = o = Engine.Asset(new GameObject(path.Substring(path.LastIndexOf('/') + 1)));
			return o;
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientSkyColor = Color.white;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.pointed != null; }
		public static bool GetMouseButton(int button) { return button == 0 && (Engine.pointed != null || Engine.held); }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { collider = Engine.pointed ? Engine.pointed.GetComponent<Collider>() : null };
			return hit.collider != null;
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> task;
		public string text, error;
		public WWW(string url) { task = client.GetStringAsync(url); }
		internal void Wait()
		{
			// Reading Result blocks the whole frame until the request ends or the ten-second
			// timeout passes; Unity's WWW never blocks, and a coroutine that yields it resumes
			// only when it is done.
			try { text = task.Result; }
			catch (AggregateException e) { error = e.InnerException.Message; }
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This stub also returns a disabled camera; Unity takes the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
		/// <summary>An orthographic view ten units high, centred on the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = Screen.height / 10f;
			return transform.position + new Vector3((position.x - Screen.width / 2f) / unit, (position.y - Screen.height / 2f) / unit, position.z);
		}
	}
	public class GUILayer : Behaviour { }
	public class GUIStyle { }
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}
	public class GUITexture : Behaviour
	{
		/// <summary>The element's place on screen: its position is in viewport units, its size 100 by 50 pixels.</summary>
		public Rect GetScreenRect() { return new Rect(transform.position.x * Screen.width - 50, transform.position.y * Screen.height - 25, 100, 50); }
	}
	public class TextMesh : Component { public string text = ""; }
	public class Collider : Component { }
	public class Collider2D : Component { }
	public class Rigidbody : Component { public Vector3 velocity; }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}
	public class Renderer : Component
	{
		Material own;
		public Material material { get { return own ?? (own = new Material { name = name }); } set { own = value; } }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// In this stub isPlaying stays true until Stop; in Unity it turns false when a clip that
		/// does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log(name + " plays " + clip); }
		public void PlayOneShot(AudioClip one) { isPlaying = true; Debug.Log(name + " plays " + one + " once"); }
		public void Stop() { isPlaying = false; Debug.Log(name + " stops " + clip); }
	}
}
