/*
 * A pickup that shakes the camera, shows the blast object and adds 100 to CurrentScore when the
 * player enters it, then destroys itself once the player leaves. Start zeroes the shared
 * CurrentScore.
 */
using UnityEngine;

public class NOS : MonoBehaviour {
	public CameraShake shakeOBJ;
	public GameObject blast;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("CurrentScore" , 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			shakeOBJ.shake = 0.5f;
			blast.SetActive(true);
			PlayerPrefs.SetInt ("CurrentScore", PlayerPrefs.GetInt ("CurrentScore") + 100);
				}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			Destroy(this.gameObject);
				}
	}	
}
