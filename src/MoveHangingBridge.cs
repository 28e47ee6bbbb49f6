using UnityEngine;

public class MoveHangingBridge : MonoBehaviour {
	public GameObject target;
	private float timer;
	private bool Bool;
	public GameObject Red;
	public GameObject Green;
	public GameObject red1;
	public GameObject green1;
	// Use this for initialization
	void Start () {
		Bool = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Player contact starts a three-second countdown. When it ends, the red light switches to
		// green.
		if(Bool){
		timer += Time.deltaTime;
		if(timer > 3f){
				Bool = false;
				Red.SetActive(false);
				Green.SetActive(true);
					}
		}
		// The timer stops once Bool clears, so it stays above 3 and the bridge keeps moving at 10
		// units per second.
		if (timer > 3f) {
						Vector3 posb = this.gameObject.transform.position;
			posb = Vector3.MoveTowards(this.gameObject.transform.position
			                           , target.transform.position , Time.deltaTime * 10);
			this.gameObject.transform.position = posb;
				}
		// Exact equality works here because MoveTowards lands exactly on the target once it is
		// within one step.
		if (this.gameObject.transform.position == target.transform.position) {
			red1.SetActive(false);
			green1.SetActive(true);
				}
	}

	void OnCollisionEnter2D(Collision2D col){
	if (col.gameObject.tag == "Player") {
			Bool = true;
				}
	}
}
