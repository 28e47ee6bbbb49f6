using UnityEngine;

public class MoveStone : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Pushes right only while RollNow is 1. The force is scaled by frame time.
		if (PlayerPrefs.GetInt ("RollNow") == 1) {
						gameObject.rigidbody2D.AddForce (Vector2.right * Time.deltaTime * speed);
				}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Ramps") {
			// A Ramps trigger disables this script for good, leaving the stone to physics alone.
			this.gameObject.GetComponent<MoveStone>().enabled = false;
		}
	}
}
