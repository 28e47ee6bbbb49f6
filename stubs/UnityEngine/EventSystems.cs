// A plain stand-in for the Unity engine's event system and UI, not the engine: the selected
// object and the pointer handlers that the game's scripts and the button stand-in use.
namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static EventSystem current = new EventSystem ();
		public GameObject currentSelectedGameObject;
	}

	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.UI {
	// CarController and SceneCaller import this namespace and use nothing in it.
	public class Button {
	}
}
