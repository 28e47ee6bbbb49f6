using UnityEngine;

public class RotateNutt : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns clockwise by speed degrees per second, independent of frame rate.
		this.gameObject.transform.Rotate (-Vector3.forward * Time.deltaTime * speed);
	}
}
