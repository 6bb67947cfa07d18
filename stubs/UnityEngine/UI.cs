// Stand-in for Unity UI (UnityEngine.UI) and the event system's click interface: texts, images,
// buttons whose click runs the listeners the view names, and input fields. Nothing is drawn; the
// start prints the visible texts and images.
using System;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}
	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		[SerializeField] internal string m_Text = "";
		public int fontSize = 14;
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	/// <summary>A listener set in the view: a method (by name) of a script on the target object, with an optional argument.</summary>
	[Serializable]
	public class PersistentCall
	{
		public GameObject target;
		public string method;
		public object arg;
	}

	[Serializable]
	public class ButtonClickedEvent
	{
		public PersistentCall[] calls = new PersistentCall[0];
		public void Invoke()
		{
			foreach (var call in calls) {
				if (call.target == null) continue;
				bool done = false;
				foreach (var c in call.target.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && Engine.CallMessage(c, call.method, call.arg == null ? new object[0] : new[] { call.arg })) { done = true; break; }
				if (!done) Debug.LogError("button listener not found: " + call.target.name + "." + call.method);
			}
		}
	}

	public class Button : Selectable
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class InputField : Selectable
	{
		[SerializeField] internal string m_Text = "";
		public Text textComponent;
		public int characterLimit;
		/// <summary>Runs the listeners the view names when the person leaves the field (the start's "type" command).</summary>
		public SubmitEvent onEndEdit = new SubmitEvent();
		[Serializable] public class SubmitEvent : ButtonClickedEvent { }
		public string text {
			get { return m_Text; }
			set { m_Text = value ?? ""; if (textComponent != null) textComponent.text = m_Text; }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public GameObject pointerPress;
		public Vector2 position;
	}
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public class EventSystem : Behaviour { }
}
