/*
 * Runs the same crash handling as DestroyTruck, but on contact with an object tagged StuntCar. It
 * always shakes the camera and leaves the GOA failure counter untouched.
 */
using UnityEngine;

public class Destroytruck2 : MonoBehaviour {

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
			if (col.gameObject.tag == "StuntCar") {
				shakeOBJ.shake = 0.5f;
				// The wreck spawns at the truck's current position with no rotation, before the
				// truck is hidden.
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
			}
		}
	}
