using UnityEngine;

public class RoundActiver : MonoBehaviour {
	public PolygonCollider2D ONpoly;
	public PolygonCollider2D OFFpoly;
	public bool onpoly;
	public bool ofpoly;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			// The flags are independent. onpoly makes ONpoly solid and ofpoly lets the player pass
			// through OFFpoly.
			if(onpoly){
					ONpoly.isTrigger = false;
				}
			if(ofpoly){
					OFFpoly.isTrigger = true;
				}
				}
	}
}
