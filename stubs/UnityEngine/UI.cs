// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems) and UnityEngine.SceneManagement.
// Nothing is drawn: the host calls the pointer handlers as the event system would.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic { }

	public class RawImage : Graphic { }

	public class CanvasScaler : Behaviour
	{
		public float scaleFactor = 1f;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Empty: the scripts only name this namespace.</summary>
	public static class SceneManager { }
}
