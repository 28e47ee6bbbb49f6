/*
 * Counts stones that reach an object tagged EndPipe and judges the level against RequiredPackages
 * once the delivery counter marks the last stone. Every stone's component shares the same
 * PlayerPrefs keys, which Start zeroes. OnTriggerEnter2D decides when the counter hits 6, and
 * Update decides when it sits at 5. Ground contact only vibrates the device and flags the stone by
 * name.
 */
using UnityEngine;

public class DestroyStone : MonoBehaviour {
	int destroyNumber;
	int suckedStones;
	public int RequiredPackages;
	public Animator anim;
	public Animator failanim;
	public GameObject score1;
	/// <summary>
	/// Stays true until this component has counted one fail or clear, so later frames do not keep
	/// bumping GOA or LCA.
	/// </summary>
	bool addBool;

	// Use this for initialization
	void Start () {
		addBool = true;
		PlayerPrefs.SetInt ("SuckedStones", 0);
		PlayerPrefs.SetInt ("TotalScore", 0);
		PlayerPrefs.SetInt ("MyScore", 0);
		suckedStones = 0;
		// Starts at 1 and rises with each delivery alongside SuckedStones, so it reads 6 after
		// five stones.
		destroyNumber = 1;
		PlayerPrefs.SetInt ("destrStone", destroyNumber);
		PlayerPrefs.SetInt ("S0D", 0);
		PlayerPrefs.SetInt ("S1D", 0);
		PlayerPrefs.SetInt ("S2D", 0);
		PlayerPrefs.SetInt ("S3D", 0);
		PlayerPrefs.SetInt ("S4D", 0);
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log (PlayerPrefs.GetInt ("SuckedStones"));
		// This check runs once the counter reads 5, which is after four deliveries. It fails the level
		// only when the fifth stone could not make up RequiredPackages either.
		if (PlayerPrefs.GetInt ("destrStone") == 5) {
			if(PlayerPrefs.GetInt ("SuckedStones") + 1 < RequiredPackages ){
				if(addBool){
					// GOA goes 0, 1, 2; a failure counted while it is 2 raises GameOver and wraps
					// it to 0, so every third failure sets the flag.
					if (PlayerPrefs.GetInt ("GOA") == 2) {
						PlayerPrefs.SetInt ("GameOver", 1);
						PlayerPrefs.SetInt ("GOA", 0);
						addBool = false;
					} else {
						PlayerPrefs.SetInt ("GOA", PlayerPrefs.GetInt ("GOA") + 1);
						addBool = false;
					}
				}
				failanim.SetBool("LevelSlide" , true);
			}else if(PlayerPrefs.GetInt ("SuckedStones") >= RequiredPackages ){
				anim.SetBool("LcSlideIn" , true);
				// Writes 1 under the scene's own name; SceneCaller reads keys such as Level1 this
				// way to unlock the next level.
				PlayerPrefs.SetInt (Application.loadedLevelName, 1);
				if(addBool){
					PlayerPrefs.SetInt ("TotalScore", (PlayerPrefs.GetInt ("TotalScore")) + PlayerPrefs.GetInt ("MyScore"));
					// LCA is never reset here: the first two clears take it from 0 to 2, and each
					// clear after that sets LevelClear.
					if (PlayerPrefs.GetInt ("LCA") > 1) {
						PlayerPrefs.SetInt ("LevelClear", 1);
						addBool = false;
					} else {
						PlayerPrefs.SetInt ("LCA", PlayerPrefs.GetInt ("LCA") + 1);
						addBool = false;
					}
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "EndPipe")
		{
			suckedStones = PlayerPrefs.GetInt ("SuckedStones");
			suckedStones++;
			PlayerPrefs.SetInt ("SuckedStones", suckedStones);
			PlayerPrefs.SetInt ("MyScore", PlayerPrefs.GetInt ("MyScore") + 100);
			score1.SetActive (true);
			destroyNumber = PlayerPrefs.GetInt("destrStone");
			destroyNumber++;
			PlayerPrefs.SetInt ("destrStone" ,destroyNumber);
			// With both counters in step, SuckedStones is 5 here; for example, RequiredPackages 4
			// clears and 6 fails.
			if(destroyNumber == 6){
				if(PlayerPrefs.GetInt ("SuckedStones") < RequiredPackages ){
					if(addBool){
						if (PlayerPrefs.GetInt ("GOA") == 2) {
							PlayerPrefs.SetInt ("GameOver", 1);
							PlayerPrefs.SetInt ("GOA", 0);
							addBool = false;
						} else {
							PlayerPrefs.SetInt ("GOA", PlayerPrefs.GetInt ("GOA") + 1);
							addBool = false;
						}
					}
					failanim.SetBool("LevelSlide" , true);
				}else if(PlayerPrefs.GetInt ("SuckedStones") >= RequiredPackages ){
					
					anim.SetBool("LcSlideIn" , true);
					PlayerPrefs.SetInt (Application.loadedLevelName, 1);
					if (addBool) {
						PlayerPrefs.SetInt ("TotalScore", (PlayerPrefs.GetInt ("TotalScore")) + PlayerPrefs.GetInt ("MyScore"));
						if (PlayerPrefs.GetInt ("LCA") > 1) {
							PlayerPrefs.SetInt ("LevelClear", 1);
							addBool = false;
						} else {
							PlayerPrefs.SetInt ("LCA", PlayerPrefs.GetInt ("LCA") + 1);
							addBool = false;
						}
					}
					}
			}
			// Removing the stone once it has been counted stops it from entering the pipe trigger
			// again.
			Destroy (this.gameObject);
		}
	}

	void OnDestroy(){
	}

	void OnCollisionEnter2D(Collision2D col1)
	{
		if(col1.gameObject.tag == "Ground")
		{
			if(PlayerPrefs.GetInt ("Vibration") == 1){
			Handheld.Vibrate();
			}
			// Only objects named stone0 to stone4 set one of the five flags Start cleared; other
			// names only vibrate.
			if(this.gameObject.name == "stone0"){
				PlayerPrefs.SetInt ("S0D" , 1);
			}else if(this.gameObject.name == "stone1"){
				PlayerPrefs.SetInt ("S1D" , 1);
			}else if(this.gameObject.name == "stone2"){
				PlayerPrefs.SetInt ("S2D" , 1);
			}else if(this.gameObject.name == "stone3"){
				PlayerPrefs.SetInt ("S3D" , 1);
			}else if(this.gameObject.name == "stone4"){
				PlayerPrefs.SetInt ("S4D" , 1);
			}
		}
	}
}
