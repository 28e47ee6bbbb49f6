using UnityEngine;

public class FuelTank : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = this.GetComponent<Animator> ();
		// Cleared at level start. It becomes 1 on player contact and is not cleared again here.
		PlayerPrefs.SetInt ("FuelPicked",0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			anim.SetBool("PickupBool" ,true);
				PlayerPrefs.SetInt ("FuelPicked", 1);
			}
	}

}
