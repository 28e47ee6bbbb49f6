/*
 * On spawn, pushes two tyres left, one tyre right and the body upward, then spins the body for two
 * seconds before destroying this object.
 */
using UnityEngine;

public class ExplosionEffect : MonoBehaviour {
	public GameObject tyre1;
	public GameObject tyre2;
	public GameObject tyre3;
	public GameObject body;
	private float timer;
	// Use this for initialization
	void Start () {
		tyre1.rigidbody2D.AddForce(-Vector2.right * 4000f);
		tyre2.rigidbody2D.AddForce(-Vector2.right * 4000f);
		tyre3.rigidbody2D.AddForce(Vector2.right * 4000f);
		body.rigidbody2D.AddForce(Vector2.up * 60000f);
	}
	
	// Update is called once per frame
	void Update () {
		if(timer < 2f){
		body.transform.Rotate(Vector3.forward * 2f);
		}
		timer += Time.deltaTime;
		if (timer > 2f) {
						Destroy (this.gameObject);
				}
	}
}
