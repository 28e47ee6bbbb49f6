using UnityEngine;

public class MoveHangingBridge : MonoBehaviour {
	public GameObject target;
	private float timer;
	private bool countingDown;
	public GameObject Red;
	public GameObject Green;
	public GameObject red1;
	public GameObject green1;
	// Use this for initialization
	void Start () {
		countingDown = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Player contact starts a three-second countdown. When it ends, the red light switches to
		// green.
		if(countingDown){
		timer += Time.deltaTime;
		if(timer > 3f){
				countingDown = false;
				Red.SetActive(false);
				Green.SetActive(true);
					}
		}
		// The timer stops once countingDown clears, so it stays above 3 and the bridge keeps moving
		// at 10 units per second.
		if (timer > 3f) {
			this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position
			                           , target.transform.position , Time.deltaTime * 10);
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
			countingDown = true;
				}
	}
}
