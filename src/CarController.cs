/*
 * Drives a 2D car each frame from keyboard keys or on-screen buttons. When the car is grounded and
 * upright it pushes the body along its own right-hand direction; when airborne it turns the car
 * with torque. It also eases the main camera's orthographic size toward a zoom target. Ground
 * contact, camera mode, fuel pickups and tyre locking arrive as PlayerPrefs integers, which Update
 * reads every frame. Start resets the time scale, the flags and the shared camera keys.
 * FixedUpdate caps the speed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public class CarController : MonoBehaviour
{
    public int zoom = 10;
    public int normal = 15;
    public float smooth = 5;
    public float distToGround = 1f;
    public float maxSpeed = 200f;
    public float Rotation = 750f;
    public Transform car;
    public Transform fwheel;
    public Transform bwheel;
    public int power;
    public int reverse;
    public bool on_roof = false;
    public bool isgrounded=true;
    public bool isgrounded2 = true;
    public bool isRaycastDebug;

    private Vector2 max;
    private float distance;
    public Vector2 force;
    private Vector3 trigfunction;

    public RCCUIController race;
    public RCCUIController brake;
    public RCCUIController left;
    public RCCUIController right;
    public RCCUIController Reload;
	
	public GameObject com;
	bool GoForward;

	public GameObject D;
	public GameObject R;
	
	bool Once;
	public GameObject reload;
	public GameObject healthBar;
	bool fuelKhatam;
	
	public Rigidbody2D frigid;
	public Rigidbody2D brigid;
	
	public GameObject canvas;
	public bool cameraInControl;
	public float cameraValue;

	public Animator pauseanim;
	float pauseTimer;
	bool pauseTimerBool;

	public bool singleTyreTruck;
	public GameObject fuelout;
	public GameObject tapretry;

    public virtual void Start()
    {
        Time.timeScale = 1;
        pauseTimerBool = false;
        pauseTimer = 0;
        Once = true;
		GoForward = true;
		fuelKhatam = false;
        max.Set(8, 8);
		// Placing the centre of mass at the com object's local position changes how the body
		// balances and tips under the drive force and the air torque.
		GetComponent<Rigidbody2D>().centerOfMass = com.transform.localPosition;

            PlayerPrefs.SetInt("CIMC", 0);
        PlayerPrefs.SetInt("ACIMC", 0);
        PlayerPrefs.SetInt("CameraShift", 0);

    }


    public virtual void Update()
    {
		// After a reload request, time keeps running for just over one second so the pause
		// animation can slide in. Only then does timeScale drop to 0, freezing the game.
		if (pauseTimerBool) {
			pauseTimer += Time.deltaTime;
			if (pauseTimer > 1) {
				Time.timeScale = 0;
				pauseTimerBool = false;
				pauseTimer = 0;
			}
		}
        // CameraShift picks the pair of sizes the camera eases between. A value of 0 gives 18 when
        // idle and 23 while driving, and 1 gives 50 for both. Any other value keeps the previous
        // pair.
        if (PlayerPrefs.GetInt("CameraShift") == 0)
        {
            normal = 18;
            zoom = 23;
        }
        else if (PlayerPrefs.GetInt("CameraShift") == 1)
        {

            normal = 50;
            zoom = 50;
        }

        // This is the car's local right axis in world space. Its x sign tells whether the car
        // faces forward or has flipped past vertical, and its x and y become the unit drive
        // direction.
        trigfunction = car.TransformDirection(Vector3.right);

		force.Set (trigfunction.x, trigfunction.y);

		// Flipping shows the reload control. An x of exactly 0 leaves on_roof as it was.
		if (trigfunction.x < 0) {

			on_roof = true;
            reload.SetActive(true);

		}
		if (trigfunction.x > 0) {

			on_roof = false;
		}

		// isgrounded turns false only when both InAir and InAir2 are 1, so one wheel touching
		// still allows throttle and brake.
		if (PlayerPrefs.GetInt("InAir") == 1 && PlayerPrefs.GetInt("InAir2") == 1) {
			isgrounded = false;

		}
		else {

			isgrounded = true;
		}

        if (singleTyreTruck)
        {
            if (PlayerPrefs.GetInt("InAir") == 1 || PlayerPrefs.GetInt("InAir2") == 1)
            {
                isgrounded2 = false;
            }
            else
            {
                isgrounded2 = true;
            }
        }
        else
        {
            // Because && binds tighter than ||, the car is airborne here if InAir2 alone is 1, or
            // if InAir and InAir3 are both 1.
            if (PlayerPrefs.GetInt("InAir") == 1 && PlayerPrefs.GetInt("InAir3") == 1 || PlayerPrefs.GetInt("InAir2") == 1)
            {
                isgrounded2 = false;
            }
            else
            {
                isgrounded2 = true;
            }
        }
        if (isgrounded == true && on_roof == false) {

			// Throttle applies power times the unit direction, or -reverse when GoForward is
			// false, and does nothing once fuel is out. Each lerp closes deltaTime*smooth of the
			// gap, which is about 8% per frame at 60 fps with smooth 5. The throttle block and the
			// brake block each lerp, so the camera takes two steps per frame.
			if (Input.GetKey (KeyCode.W) || race.pressing) {

                if (fuelKhatam == false)
                {
                    if (GoForward == true)
                        GetComponent<Rigidbody2D>().AddForce(force * power);
                    else if (GoForward == false)
                        GetComponent<Rigidbody2D>().AddForce(force * (-reverse));
                    if (cameraInControl == false)
                        Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, zoom, Time.deltaTime * smooth);
                    else
                        Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, cameraValue, Time.deltaTime * smooth);
                }
            } else {
                if (cameraInControl == false)
                    Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, normal, Time.deltaTime * smooth);
                else
                    Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, cameraValue, Time.deltaTime * smooth);
            }

			// Braking freezes the back wheel body's rotation. Releasing the brake unfreezes it
			// only when Function is 1.
			if (Input.GetKey (KeyCode.S) || brake.pressing) {

                if (fuelKhatam == false)
                {
                    brigid.fixedAngle = true;
                    if (cameraInControl == false)
                    Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, zoom, Time.deltaTime * smooth);
                else
                    Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, cameraValue, Time.deltaTime * smooth);
                }
            } else {
				if(PlayerPrefs.GetInt("Function")==1)
					brigid.fixedAngle = false;
                if (cameraInControl == false)
                    Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, normal, Time.deltaTime * smooth);
                else
                    Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, cameraValue, Time.deltaTime * smooth);

            }
		}
        // Both halves require isgrounded2 false, so the car only turns in the air. Left is
        // positive torque and right is negative.
        if (isgrounded2 == false && Input.GetKey (KeyCode.A) || isgrounded2 == false && left.pressing)
            GetComponent<Rigidbody2D>().AddTorque(Rotation);
		if (isgrounded2 == false && Input.GetKey (KeyCode.D) || isgrounded2 == false && right.pressing)
            GetComponent<Rigidbody2D>().AddTorque(-Rotation);

		// By precedence, the R key needs on_roof, but a pressed Reload button starts the pause
		// even when the car is upright.
		if (on_roof == true && Input.GetKeyDown (KeyCode.R) || Reload.pressing) {
			pauseanim.SetBool("PauseSlideIn", true);
			pauseanim.SetBool("PauseSlideBack", false);
			pauseTimerBool = true;
        }

        if (PlayerPrefs.GetInt("Function") == 1)
        {
            fuelingSystem();
            PowerSystem();
        }
		

		// CIMC is read after the camera lerps above, so a change takes effect on the next frame.
		if (PlayerPrefs.GetInt ("CIMC") == 1)
            cameraInControl = true;
        else
            cameraInControl = false;

    }




    /// <summary>
    /// A JampTyres value of 1 locks both wheels and hides the canvas, and 0 unlocks them and shows
    /// it. Both cases then write 3, so each applies once. A value of 22 keeps both wheels locked on
    /// every call without touching the canvas or the key.
    /// </summary>
    public virtual void PowerSystem()
    {
        if (PlayerPrefs.GetInt("JampTyres") == 1)
        {
            frigid.fixedAngle = true;
            brigid.fixedAngle = true;
            canvas.SetActive(false);
            PlayerPrefs.SetInt("JampTyres",3);
        }
        else if (PlayerPrefs.GetInt("JampTyres") == 0)
        {
            frigid.fixedAngle = false;
            brigid.fixedAngle = false;
            canvas.SetActive(true);
            PlayerPrefs.SetInt("JampTyres", 3);
        }
        else if (PlayerPrefs.GetInt("JampTyres") == 22)
        {
            frigid.fixedAngle = true;
            brigid.fixedAngle = true;
        }
    }
	public virtual void fuelingSystem()
	{
		// Only the on-screen buttons are checked here, not the W or S keys. The gauge falls 8
		// units per second on throttle, 2.5 on brake and 2 otherwise.
		if (race.pressing && isgrounded == true)
        {
			Vector3 position = healthBar.transform.localPosition;

			position.y=position.y - Time.deltaTime*8;

			healthBar.transform.localPosition = position;
			
		}
        else if (brake.pressing && isgrounded == true)
        {
			Vector3 position = healthBar.transform.localPosition;
			
			position.y=position.y - Time.deltaTime*2.5f;
			
			healthBar.transform.localPosition = position;
			
		}
        else
        {
			Vector3 position = healthBar.transform.localPosition;
			
			position.y=position.y - Time.deltaTime*2;
			
			healthBar.transform.localPosition = position;
			
		}

		// Starting from the refill height of -7.3, steady throttle passes -230 after about
		// (230-7.3)/8 ≈ 28 seconds.
		if (healthBar.transform.localPosition.y < -230) {
			fuelKhatam = true;
			fuelout.SetActive(true);
			tapretry.SetActive(true);
		
		}
        // A pickup restores the gauge and clears the flag, so each pickup refills only once.
        if (PlayerPrefs.GetInt("FuelPicked") == 1)
        {
            Vector3 position = healthBar.transform.localPosition;

            position.y = -7.3f;

            healthBar.transform.localPosition = position;
            PlayerPrefs.SetInt("FuelPicked", 0);

            fuelKhatam = false;
            fuelout.SetActive(false);
            tapretry.SetActive(false);
        }

        }
    public virtual void FixedUpdate()
    {
        // This clamps the speed to maxSpeed while keeping the direction of travel.
        if (GetComponent<Rigidbody2D>().velocity.magnitude > maxSpeed)
			GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized * maxSpeed;

    }
}
