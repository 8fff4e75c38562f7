// Stand-in for Unity's UI (UnityEngine.UI), UnityEvent, BaseEventData and SceneManager. The UI classes keep
// their values (text, sprite, colour, interactable ...) so that the host can show and press them; nothing is
// drawn. Scenes are the ones the host registers. Not Unity.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine.Events
{
	public class UnityEventBase { }
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<Action> listeners = new List<Action>();
		public void AddListener(Action call) { (listeners ?? (listeners = new List<Action>())).Add(call); }
		public void Invoke() { if (listeners != null) foreach (var l in listeners.ToArray()) l(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class AbstractEventData { }
	public class BaseEventData : AbstractEventData { }
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;
	using UnityEngine.Events;

	public class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
	}
	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
		/// <summary>
		/// SetNativeSize does nothing in this stub, unlike Unity, where it resizes the image's
		/// RectTransform to its sprite's pixel size.
		/// </summary>
		public void SetNativeSize() { }
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public Font font;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Selectable
	{
		public float minValue;
		public float maxValue = 1;
		[SerializeField] float m_Value;
		/// <summary>
		/// Here a later change to minValue or maxValue does not re-clamp the stored value, and
		/// setting value neither rounds to whole numbers nor raises onValueChanged, unlike Unity's
		/// Slider.
		/// </summary>
		public virtual float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public class Scrollbar : Selectable
	{
		[SerializeField] float m_Value;
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
		public float size = 1;
	}

	public class LayoutElement : UIBehaviour
	{
		public virtual float minHeight { get; set; } = -1;
	}

	public class LayoutGroup : UIBehaviour { }
	public class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal SceneData data;
		public bool IsValid() { return data != null && data.loaded; }
	}

	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation { sceneName = sceneName, additive = mode == LoadSceneMode.Additive };
			Engine.pendingLoads.Add(op);
			return op;
		}
		public static Scene GetSceneByName(string name) { return new Scene { data = Engine.FindScene(name) }; }
		public static bool UnloadScene(string sceneName)
		{
			var s = Engine.FindScene(sceneName);
			if (s == null) return false;
			Engine.UnloadScene(s);
			return true;
		}
	}
}
