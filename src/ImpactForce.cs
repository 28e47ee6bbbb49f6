/*
 * When the player hits this object faster than forceImpact, it shakes the camera, shows
 * kharaabCar, adds 150 to CurrentScore and destroys itself. Start zeroes MyScore and sets Function
 * to 1.
 */
using UnityEngine;

public class ImpactForce : MonoBehaviour {
	public float forceImpact;
	public CameraShake shakeOBJ;
	public GameObject kharaabCar;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("MyScore" , 0);
		PlayerPrefs.SetInt ("Function", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D col){
			if (col.gameObject.tag == "Player") {
			if (col.relativeVelocity.magnitude > forceImpact) {
				Time.timeScale = 1f;
				PlayerPrefs.SetInt("CIMC",0);
				PlayerPrefs.SetInt("ACIMC",0);
				shakeOBJ.shake = 0.5f;
				kharaabCar.SetActive(true);
				PlayerPrefs.SetInt ("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + 150);

				Destroy (this.gameObject);
				}
		}
	}
}
