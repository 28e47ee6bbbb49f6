/*
 * Loops an Animator through three flare bools on a timer: FlareAnim at start, FlareAnim2 after 2
 * s, FlareAnim3 after 3 s, then back to FlareAnim with the timer reset at 6.6 s.
 */
using UnityEngine;

public class FlareAnimator : MonoBehaviour {
	private Animator anim;
	private float timer;
	// Use this for initialization
	void Start () {
		anim = this.gameObject.GetComponent<Animator> ();
		anim.SetBool ("FlareAnim", true);
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer > 2f){
			anim.SetBool ("FlareAnim2", true);
			anim.SetBool ("FlareAnim", false);
		}
		if(timer > 3f){
			anim.SetBool ("FlareAnim2", false);
			anim.SetBool ("FlareAnim3", true);
		}
		if(timer > 6.6f){
			anim.SetBool ("FlareAnim3", false);
			anim.SetBool ("FlareAnim", true);
			timer = 0f;
		}
	}
}
