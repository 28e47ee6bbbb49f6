using UnityEngine;

/// <summary>
/// Shakes the camera it sits on. shake holds the seconds left; each frame's random offset is taken
/// back on the next, so the camera stays on the path that its follow script gives it.
/// </summary>
public class CameraShake : MonoBehaviour {
	public float shake;
	float shakeAmount = 0.3f;
	Vector3 offset;

	// Update is called once per frame
	void Update () {
		transform.localPosition = transform.localPosition - offset;
		offset = Vector3.zero;
		if (shake > 0) {
			offset = new Vector3 (Random.Range (-shakeAmount, shakeAmount), Random.Range (-shakeAmount, shakeAmount), 0);
			transform.localPosition = transform.localPosition + offset;
			shake -= Time.deltaTime;
		}
	}
}
