// A small stand-in for the car-controller package's on-screen button, which no registry serves:
// pressing is true while a pointer is down on it.
using UnityEngine;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public bool pressing;

	public void OnPointerDown (PointerEventData eventData) {
		pressing = true;
	}

	public void OnPointerUp (PointerEventData eventData) {
		pressing = false;
	}
}
