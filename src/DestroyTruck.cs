/*
 * When the truck hits an object tagged Ground, it is swapped for a spawned wreck, the driving
 * controls and HUD objects are hidden, and the retry prompt is shown. The shared GOA failure
 * counter then steps forward. The mining flag only decides whether the camera shakes; both
 * branches otherwise do the same work.
 */
using UnityEngine;

public class DestroyTruck : MonoBehaviour {
	/// <summary>
	/// When set, a ground crash skips the camera shake.
	/// </summary>
	public bool mining;
	public CameraShake shakeOBJ;
	public GameObject destroyedTruck;
	public GameObject mainTruck;
	public GameObject taptoretry;
	public GameObject RacePedal;
	public GameObject brakeP;
	public GameObject left;
	public GameObject right;
	public GameObject D;
	public GameObject R;
	public GameObject reload;
	public GameObject fuelTank;
	public GameObject distance;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "Ground") {
			if(!mining){
			shakeOBJ.shake = 0.5f;
				Instantiate(destroyedTruck, mainTruck.transform.position, Quaternion.identity);
				taptoretry.SetActive(true);
				RacePedal.SetActive(false);
				brakeP.SetActive(false);
				left.SetActive(false);
				right.SetActive(false);
				reload.SetActive(false);
				D.SetActive(false);
				R.SetActive(false);
				fuelTank.SetActive(false);
				distance.SetActive(false);
				mainTruck.SetActive(false);
			// GOA cycles the same way as in DestroyStone: at 2 it sets GameOver and resets to 0,
			// so every third crash raises the flag.
			if (PlayerPrefs.GetInt ("GOA") == 2) {
				PlayerPrefs.SetInt ("GameOver", 1);
				PlayerPrefs.SetInt ("GOA", 0);
			} else {
				PlayerPrefs.SetInt ("GOA", PlayerPrefs.GetInt ("GOA") + 1);
			}
			}
			if(mining){
				Instantiate(destroyedTruck, mainTruck.transform.position, Quaternion.identity);
				taptoretry.SetActive(true);
				RacePedal.SetActive(false);
				brakeP.SetActive(false);
				left.SetActive(false);
				right.SetActive(false);
				reload.SetActive(false);
				D.SetActive(false);
				R.SetActive(false);
				fuelTank.SetActive(false);
				distance.SetActive(false);
				mainTruck.SetActive(false);
				if (PlayerPrefs.GetInt ("GOA") == 2) {
					PlayerPrefs.SetInt ("GameOver", 1);
					PlayerPrefs.SetInt ("GOA", 0);
				} else {
					PlayerPrefs.SetInt ("GOA", PlayerPrefs.GetInt ("GOA") + 1);
				}
			}
		}
	}
}
