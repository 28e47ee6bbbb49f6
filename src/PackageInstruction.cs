using UnityEngine;

public class PackageInstruction : MonoBehaviour {
	private float timer;
	public Animator anim;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the instruction for five seconds, then hides it. The script then disables itself
		// so Update stops.
		timer += Time.deltaTime;
	if(timer < 5f){
				anim.SetBool("ShowIns" ,true);
		}

		if(timer > 5f){
				anim.SetBool("ShowIns" ,false);
				this.gameObject.GetComponent<PackageInstruction>().enabled = false;
		}
	
	}
}
