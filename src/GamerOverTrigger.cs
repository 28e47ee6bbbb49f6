using UnityEngine;

public class GamerOverTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Reloads the current scene without touching the GOA or GameOver keys.
		if (col.gameObject.tag == "Player") {
			Application.LoadLevel (Application.loadedLevel);
				}
	}
}
