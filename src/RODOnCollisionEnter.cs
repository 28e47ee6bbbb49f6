/*
 * On player contact, either drops two chains by destroying their hinge joints and removing this
 * script so it fires only once, or, when ifcanon is set, hides this object and sets CameraShift to
 * 1.
 */
using UnityEngine;

public class RODOnCollisionEnter : MonoBehaviour {
	public GameObject chain;
	public GameObject chain2;
	public bool ifcanon;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Player") {
			if(!ifcanon){
			Destroy(chain.GetComponent<HingeJoint2D>());
			Destroy(chain2.GetComponent<HingeJoint2D>());
			Destroy(this.gameObject.GetComponent<RODOnCollisionEnter>());
			}else{
			this.gameObject.SetActive(false);
			PlayerPrefs.SetInt("CameraShift" , 1);
			}
		}
	}
}
