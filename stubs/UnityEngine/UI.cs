// Stand-in for Unity's UI components (UnityEngine.UI) and UnityEngine.Serialization, as far as
// this project's scripts use them: what they hold and whether a button can be pressed.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour { public Color color = Color.white; }
	public class Text : Graphic
	{
		public string text = "";
		public TextAnchor alignment;
	}
	public class Image : Graphic { public Sprite sprite, overrideSprite; }
	public class Button : MonoBehaviour { public bool interactable = true; }
	public class InputField : MonoBehaviour
	{
		public string text = "";
		// What the scene wires to run when the text is typed.
		public System.Action<string> onValueChanged;
	}
	public class Toggle : MonoBehaviour { public bool isOn; }
}

namespace UnityEngine.Serialization
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class FormerlySerializedAsAttribute : System.Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { }
	}
}
