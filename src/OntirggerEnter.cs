using UnityEngine;

public class OntirggerEnter : MonoBehaviour {
	public bool out1;
	public bool in1;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("CameraShift", 0);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			// out1 sets CameraShift to 1 and in1 sets it to 0. out1 wins if both are set, and with
			// neither nothing happens.
			if(out1){
			PlayerPrefs.SetInt ("CameraShift", 1);
			}else if(in1){
			PlayerPrefs.SetInt ("CameraShift", 0);
			}
				}
	}
}
