// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): plain components
// that hold what the scripts set; Engine.Click is a player's tap on a Button.
namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { calls?.Invoke(); }
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class Image : Behaviour { public Sprite sprite; }

	public class Text : Behaviour { public string text; }
}
