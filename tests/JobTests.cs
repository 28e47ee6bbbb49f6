using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job of the game, through the example's scenes, then the rules that the jobs rest on.
public class JobTests {
	/// <summary>
	/// Registration is static state, so it is done once for every test in the class.
	/// </summary>
	static JobTests () {
		Scenes.Register ();
	}

	/// <summary>
	/// Prefs, time scale and held keys outlive a scene load, so each test clears them; one test
	/// leaves timeScale at 0. The tests share this static state, which is why parallel runs are
	/// turned off.
	/// </summary>
	public JobTests () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		foreach (KeyCode key in Enum.GetValues (typeof(KeyCode)))
			Input.Release (key);
	}

	static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	static T Get<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	static SceneCaller Menu () {
		Application.LoadLevel ("Menu");
		Engine.Frame ();
		return Get<SceneCaller> ("menu");
	}

	static CarController Level (string name = "Level1") {
		Application.LoadLevel (name);
		Engine.Frame ();
		return Get<CarController> ("truck");
	}

	/// <summary>
	/// Stones are numbered from stone0, so Deliver (n) sends the first n into the pipe. The layout
	/// has five.
	/// </summary>
	static void Deliver (int stones) {
		for (int i = 0; i < stones; i++)
			Scenes.Touch (Find ("stone" + i), Find ("EndPipe"));
	}

	[Fact]
	public void MenuStartSetsFirstLaunchDefaultsThenMirrorsStoredValues () {
		SceneCaller menu = Menu ();
		// With no stored values, the first menu start stores 1 for both settings.
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Vibration"));
		Assert.True (menu.soundAnimator.GetBool ("Tick") && menu.vibAnimator.GetBool ("VibTick"));
		Assert.False (AudioListener.pause);
		Assert.True (menu.audio.isPlaying);
		Assert.False (menu.coming1.activeSelf || menu.coming2.activeSelf);
		PlayerPrefs.SetInt ("Sound", 0);
		PlayerPrefs.SetInt ("Vibration", 0);
		menu = Menu ();
		Assert.True (AudioListener.pause);
		Assert.False (menu.soundAnimator.GetBool ("Tick") || menu.vibAnimator.GetBool ("VibTick"));
	}

	[Fact]
	public void OptionsFlipAndStoreTheirSettings () {
		SceneCaller menu = Menu ();
		menu.soundTick ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.False (menu.soundAnimator.GetBool ("Tick"));
		Assert.True (AudioListener.pause);
		menu.soundTick ();
		Assert.False (AudioListener.pause);
		menu.VibTick ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Vibration"));
		Assert.False (menu.vibAnimator.GetBool ("VibTick"));
		menu.optionMenu ();
		Assert.True (menu.optionAnimator.GetBool ("OptionSlide"));
		menu.OptionMenuSlideBAck ();
		Assert.True (menu.optionAnimator.GetBool ("OptionSlideBack") && !menu.optionAnimator.GetBool ("OptionSlide"));
	}

	[Fact]
	public void CarriageLevelsLoadOnlyWhenUnlocked () {
		SceneCaller menu = Menu ();
		menu.SlideMode ();
		Assert.True (menu.anim.GetBool ("IsSlideMode"));
		menu.SlideModeBack ();
		Assert.True (menu.anim.GetBool ("SlideModeBAck") && !menu.anim.GetBool ("IsSlideMode"));
		PlayerPrefs.SetInt ("Level1", 1);
		Scenes.Tap ("Carriage", menu.SlideLevels);
		Assert.True (menu.LevelsAnimator.GetBool ("LevelsSlide"));
		// Clearing Level1 lifts lock2 only, so Level3 stays locked and does not load.
		Assert.False (menu.lock2.activeSelf);
		Assert.True (menu.lock3.activeSelf && menu.lock4.activeSelf);
		menu.Level3 ();
		Assert.Equal ("Menu", Application.loadedLevelName);
		menu.Level2 ();
		Assert.Equal ("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void EachModeHasItsOwnLocksAndLevels () {
		SceneCaller menu = Menu ();
		menu.Level1 ();
		Assert.Equal ("Menu", Application.loadedLevelName);
		PlayerPrefs.SetInt ("Arena1", 1);
		Scenes.Tap ("Story", menu.SlideLevels);
		Assert.False (menu.lock2.activeSelf);
		// In Story the third and fourth levels show coming1 and coming2 and never load.
		Assert.True (menu.coming1.activeSelf && menu.coming2.activeSelf);
		menu.Level3 ();
		menu.Level4 ();
		Assert.Equal ("Menu", Application.loadedLevelName);
		menu.SlideLevelsBack ();
		Assert.False (menu.coming1.activeSelf || menu.coming2.activeSelf);
		PlayerPrefs.SetInt ("DestLevel2", 1);
		Scenes.Tap ("Destruction", menu.SlideLevels);
		Assert.True (menu.lock2.activeSelf && menu.lock4.activeSelf);
		// Clearing DestLevel2 lifts lock3, so the Level3 button in Destruction mode loads
		// DestLevel3.
		Assert.False (menu.lock3.activeSelf);
		menu.Level3 ();
		Assert.Equal ("DestLevel3", Application.loadedLevelName);
	}

	[Fact]
	public void RateMoreAndShareOpenTheirPages () {
		SceneCaller menu = Menu ();
		menu.rate ();
		Assert.StartsWith ("market://details?id=", Application.openedURL);
		menu.more ();
		Assert.Contains ("/store/apps/developer?", Application.openedURL);
		menu.share ();
		Assert.Contains ("sharer.php?u=", Application.openedURL);
	}

	[Fact]
	public void PedalsDriveBrakeAndZoomTheCamera () {
		CarController car = Level ();
		var body = car.GetComponent<Rigidbody2D> ();
		Assert.True (car.canvas.activeSelf);
		Assert.False (car.frigid.fixedAngle || car.brigid.fixedAngle);
		car.canvas.SetActive (false);
		Scenes.Press ("race", true);
		Engine.Frame (50);
		// 50 frames are one second; at power 100 the truck passes 90 in that time.
		Assert.True (body.velocity.x > 90);
		Assert.True (Camera.main.orthographicSize > 20);
		Assert.False (car.canvas.activeSelf);
		Scenes.Press ("race", false);
		Engine.Frame (100);
		// Two seconds after the pedal is released, the zoom is back to the layout's 18.
		Assert.Equal (18, Camera.main.orthographicSize, 1);
		float speed = body.velocity.x;
		Input.Hold (KeyCode.W);
		Engine.Frame (10);
		Assert.True (body.velocity.x > speed);
		Input.Release (KeyCode.W);
		Scenes.Press ("brake", true);
		Engine.Frame ();
		// Braking fixes the back wheel's angle, and releasing the brake frees it.
		Assert.True (car.brigid.fixedAngle);
		Scenes.Press ("brake", false);
		Engine.Frame ();
		Assert.False (car.brigid.fixedAngle);
		body.velocity = new Vector2 (300, 0);
		Engine.Frame ();
		// Speed is capped at 200: a push to 300 reads 200 a frame later.
		Assert.Equal (200, body.velocity.magnitude, 3);
	}

	[Fact]
	public void AirborneTruckTurnsWithItsButtons () {
		CarController car = Level ();
		Input.Hold (KeyCode.A);
		Engine.Frame (10);
		Assert.Equal (0, PlayerPrefs.GetInt ("InAir") + PlayerPrefs.GetInt ("InAir2"));
		Assert.Equal (0, car.transform.rotation.z);
		// Lifting the truck to y 10 takes both wheels off the ground, so InAir + InAir2 becomes 2
		// and the A key turns the truck.
		car.transform.position = new Vector3 (0, 10, 0);
		Engine.Frame (10);
		Assert.Equal (2, PlayerPrefs.GetInt ("InAir") + PlayerPrefs.GetInt ("InAir2"));
		float turned = car.transform.rotation.z;
		Assert.True (turned > 0);
		Input.Release (KeyCode.A);
		Scenes.Press ("right", true);
		Engine.Frame (30);
		Assert.True (car.transform.rotation.z < turned);
	}

	[Theory]
	[InlineData (1, 0, 0, false, true, true)]
	[InlineData (1, 0, 0, true, true, false)]
	[InlineData (0, 1, 0, false, true, false)]
	[InlineData (1, 0, 1, false, true, false)]
	[InlineData (1, 1, 0, false, false, false)]
	public void GroundedStateFollowsTheInAirKeys (int inAir, int inAir2, int inAir3, bool singleTyre, bool grounded, bool grounded2) {
		CarController car = Level ();
		// The ground checks are off, so the keys set below are all that decides this frame. Across
		// these rows, isgrounded is false only when InAir and InAir2 are both 1.
		car.fwheel.GetComponent<ISGrounded> ().enabled = false;
		car.bwheel.GetComponent<ISGrounded2> ().enabled = false;
		car.singleTyreTruck = singleTyre;
		PlayerPrefs.SetInt ("InAir", inAir);
		PlayerPrefs.SetInt ("InAir2", inAir2);
		PlayerPrefs.SetInt ("InAir3", inAir3);
		Engine.Frame ();
		Assert.Equal (grounded, car.isgrounded);
		Assert.Equal (grounded2, car.isgrounded2);
	}

	[Fact]
	public void TruckOnItsRoofStopsAndReloadFreezesTheGame () {
		CarController car = Level ();
		// (0, 0, 1, 0) is a half turn about z, which puts the truck on its roof.
		car.transform.rotation = new Quaternion (0, 0, 1, 0);
		Input.Hold (KeyCode.W);
		Engine.Frame (10);
		Assert.True (car.on_roof && car.reload.activeSelf);
		Assert.Equal (0, car.GetComponent<Rigidbody2D> ().velocity.magnitude);
		Input.Hold (KeyCode.R);
		// 45 frames of R (0.9 s) slide the pause in while time still runs. The freeze to timeScale
		// 0 follows within 10 more frames.
		Engine.Frame (45);
		Assert.True (car.pauseanim.GetBool ("PauseSlideIn"));
		Assert.Equal (1, Time.timeScale);
		Engine.Frame (10);
		Assert.Equal (0, Time.timeScale);
		Input.Release (KeyCode.W);
		car = Level ();
		car.transform.rotation = new Quaternion (0, 0, 1, 0);
		// One upside-down frame shows the Reload button, which Press can only find while it is
		// active.
		Engine.Frame ();
		car.transform.rotation = Quaternion.identity;
		Scenes.Press ("Reload", true);
		Engine.Frame ();
		Assert.True (car.pauseanim.GetBool ("PauseSlideIn"));
	}

	[Fact]
	public void FuelDrainsRunsOutAndRefillsAtTheTank () {
		CarController car = Level ();
		Transform gauge = car.healthBar.transform;
		float y = gauge.localPosition.y;
		Scenes.Press ("race", true);
		Engine.Frame (50);
		// Per second (50 frames) the gauge falls by 8 with the race pedal, 2.5 with the brake and
		// 2 with neither.
		Assert.Equal (y - 8, gauge.localPosition.y, 2);
		Scenes.Press ("race", false);
		Scenes.Press ("brake", true);
		Engine.Frame (50);
		Assert.Equal (y - 10.5f, gauge.localPosition.y, 2);
		Scenes.Press ("brake", false);
		Engine.Frame (50);
		Assert.Equal (y - 12.5f, gauge.localPosition.y, 2);
		// -229.99 is past empty.
		gauge.localPosition = new Vector3 (0, -229.99f, 0);
		Engine.Frame ();
		Assert.True (car.fuelout.activeSelf && car.tapretry.activeSelf);
		Vector2 velocity = car.GetComponent<Rigidbody2D> ().velocity;
		Scenes.Press ("race", true);
		Engine.Frame (10);
		// With no fuel, the pedal leaves the velocity unchanged.
		Assert.Equal (velocity, car.GetComponent<Rigidbody2D> ().velocity);
		Scenes.Touch (car.gameObject, Find ("FuelTank"));
		Engine.Frame ();
		Assert.Equal (-7.3f, gauge.localPosition.y);
		Assert.False (car.fuelout.activeSelf || car.tapretry.activeSelf);
	}

	[Fact]
	public void CameraFollowsTheTruck () {
		CarController car = Level ();
		Transform camera = Camera.main.transform;
		car.transform.position = new Vector3 (20, 1, 0);
		Engine.Frame (100);
		// The camera settles on the truck's x and one unit above its y, so y 1 gives 2.
		Assert.Equal (20, camera.position.x, 1);
		Assert.Equal (2, camera.position.y, 1);
		Scenes.Touch (car.gameObject, Find ("out1"));
		Engine.Frame (100);
		// out1 moves the camera 10 ahead and zooms out to 50.
		Assert.Equal (30, camera.position.x, 1);
		Assert.Equal (50, Camera.main.orthographicSize, 1);
		Scenes.Touch (car.gameObject, Find ("in1"));
		PlayerPrefs.SetInt ("ACIMC", 1);
		car.transform.position = new Vector3 (-30, 1, 0);
		Engine.Frame (100);
		// With ACIMC set, the camera stays at x 30 while the truck is at -30.
		Assert.Equal (30, camera.position.x, 1);
		Assert.Equal (-14, camera.position.y, 1);
		PlayerPrefs.SetInt ("camerarotate", 1);
		// (0, 0, 0.5, 0.866) is a 60 degree turn, as sin 30° = 0.5. With camerarotate set, the
		// camera copies it.
		car.transform.rotation = new Quaternion (0, 0, 0.5f, 0.866f);
		Engine.Frame (100);
		Assert.Equal (0.5f, camera.rotation.z, 2);
	}

	[Fact]
	public void CrashLeavesAWreckThatExplodesWhileTheCameraShakes () {
		CarController car = Level ();
		Transform camera = Camera.main.transform;
		car.transform.position = new Vector3 (5, 1, 0);
		Engine.Frame (100);
		Vector3 settled = camera.position;
		Scenes.Touch (Find ("roof"), Find ("ground"));
		GameObject wreck = Find ("destroyed bike copy(Clone)");
		Assert.Equal (5, wreck.transform.position.x);
		Assert.True (car.tapretry.activeSelf);
		// The crash puts the truck and its controls out of Find's reach at once.
		Assert.Null (Find ("truck") ?? Find ("race") ?? Find ("Reload") ?? Find ("fuel") ?? Find ("distance"));
		Assert.Equal (0.5f, Get<CameraShake> ("camera").shake);
		PlayerPrefs.SetInt ("BikeDestroyedNow", 1);
		Engine.Frame ();
		// With BikeDestroyedNow set, the camera takes the wreck as its target.
		Assert.Same (wreck.transform, Get<SmoothFollow2D> ("camera").target);
		Assert.True ((camera.position - settled).magnitude > 0.001f);
		Engine.Frame (60);
		// The shake has died down within 60 frames.
		Assert.True ((camera.position - settled).magnitude < 0.05f);
		var effect = wreck.GetComponent<ExplosionEffect> ();
		// The tyres fly apart from x 5, and the body rises and turns.
		Assert.True (effect.tyre1.transform.position.x < 3 && effect.tyre3.transform.position.x > 5);
		Assert.True (effect.body.transform.position.y > 1 && effect.body.transform.rotation.z != 0);
		Engine.Frame (50);
		Assert.False (wreck);
	}

	[Fact]
	public void EveryThirdCrashSetsGameOverAndStuntCarCrashesDoNotCount () {
		for (int crash = 1; crash <= 3; crash++) {
			Level ();
			Get<DestroyTruck> ("roof").mining = crash == 2;
			Scenes.Touch (Find ("roof"), Find ("ground"));
			// GOA counts 1, 2, 0 and GameOver reads 0, 0, 1, so every third crash sets game over.
			// The mining crash on the second run counts but does not shake.
			Assert.Equal (crash % 3, PlayerPrefs.GetInt ("GOA"));
			Assert.Equal (crash / 3, PlayerPrefs.GetInt ("GameOver"));
			Assert.Equal (crash == 2 ? 0 : 0.5f, Get<CameraShake> ("camera").shake);
		}
		Level ();
		Scenes.Touch (Find ("roof"), Find ("stuntCar"));
		Assert.Null (Find ("truck"));
		Assert.NotNull (Find ("destroyed bike copy(Clone)"));
		// Hitting the stunt car still wrecks the truck but leaves GOA at 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("GOA"));
	}

	[Fact]
	public void InGameMenuPausesResumesAndLoads () {
		Level ("Level2");
		var gui = Get<GameGUIMAnager> ("gui");
		gui.PauseSlide ();
		Assert.True (gui.pause.GetBool ("PauseSlideIn"));
		Time.timeScale = 0;
		gui.Resume ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (gui.pause.GetBool ("PauseSlideBack") && !gui.pause.GetBool ("PauseSlideIn"));
		for (int call = 1; call <= 3; call++) {
			gui.LoadADD ();
			// Pause becomes 1 only on the third call: 0, 0, 1.
			Assert.Equal (call / 3, PlayerPrefs.GetInt ("Pause"));
		}
		GameObject truck = Find ("truck");
		gui.Retry ();
		Assert.False (truck);
		Assert.Equal ("Level2", Application.loadedLevelName);
		Get<GameGUIMAnager> ("gui").nextLevel ();
		// nextLevel goes one step along the build order, from Level2 to Level3.
		Assert.Equal ("Level3", Application.loadedLevelName);
		Get<GameGUIMAnager> ("gui").SLevels ();
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void DeliveredStonesClearTheLevel () {
		Level ();
		PlayerPrefs.SetInt ("RollNow", 1);
		Engine.Frame (10);
		GameObject stone = Find ("stone4");
		Assert.True (stone.rigidbody2D.velocity.x > 0);
		Scenes.Touch (stone, Find ("ramp"));
		Engine.Frame ();
		float speed = stone.rigidbody2D.velocity.x;
		Engine.Frame (10);
		// After the ramp, the stone's speed holds.
		Assert.Equal (speed, stone.rigidbody2D.velocity.x);
		PlayerPrefs.SetInt ("Vibration", 1);
		int vibrations = Handheld.vibrations;
		Scenes.Touch (stone, Find ("ground"));
		Assert.Equal (1, PlayerPrefs.GetInt ("S4D"));
		// Ground contact marks S4D for stone4 and vibrates once when Vibration is 1.
		Assert.Equal (vibrations + 1, Handheld.vibrations);
		Deliver (4);
		Assert.Equal (4, PlayerPrefs.GetInt ("SuckedStones"));
		// Each delivery scores 100 and removes the stone.
		Assert.Equal (400, PlayerPrefs.GetInt ("MyScore"));
		Assert.NotNull (Find ("score1"));
		Assert.Null (Find ("stone0"));
		Engine.Frame ();
		// Four deliveries meet the three required, and the clear shows on the next frame.
		Assert.True (Get<Animator> ("levelClear").GetBool ("LcSlideIn"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LCA"));
		Assert.True (Get<Animator> ("instruction").GetBool ("ShowIns"));
		Engine.Frame (250);
		// The instruction hides again within 250 frames, or five seconds.
		Assert.False (Get<Animator> ("instruction").GetBool ("ShowIns"));
		Scenes.Touch (Find ("stone4"), Find ("EndPipe"));
		Assert.Equal (400, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void TheFifthStoneCanStillMeetARequirementOfFive () {
		Level ("Level2");
		for (int i = 0; i < 5; i++)
			Get<DestroyStone> ("stone" + i).RequiredPackages = 5;
		Deliver (4);
		Engine.Frame ();
		// With five required, four deliveries neither fail the level nor count a failure.
		Assert.False (Get<Animator> ("levelFail").GetBool ("LevelSlide"));
		Assert.Equal (0, PlayerPrefs.GetInt ("GOA"));
		Scenes.Touch (Find ("stone4"), Find ("EndPipe"));
		Engine.Frame ();
		Assert.True (Get<Animator> ("levelClear").GetBool ("LcSlideIn"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level2"));
		// Five stones at 100 each make 500.
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void TooFewDeliveriesFailAndEveryThirdFailureSetsGameOver () {
		for (int fail = 1; fail <= 3; fail++) {
			Level ();
			for (int i = 0; i < 5; i++)
				Get<DestroyStone> ("stone" + i).RequiredPackages = 6;
			Deliver (5);
			Engine.Frame ();
			Assert.True (Get<Animator> ("levelFail").GetBool ("LevelSlide"));
			// Failures follow the same 1, 2, 0 cycle as crashes.
			Assert.Equal (fail % 3, PlayerPrefs.GetInt ("GOA"));
			Assert.Equal (fail / 3, PlayerPrefs.GetInt ("GameOver"));
		}
	}

	[Fact]
	public void NosAndHardHitsScoreAndShakeTheFollowingCamera () {
		CarController car = Level ();
		var body = car.GetComponent<Rigidbody2D> ();
		Transform camera = Camera.main.transform;
		body.velocity = new Vector2 (10, 0);
		Engine.Frame (50);
		Scenes.Touch (car.gameObject, Find ("NOS"));
		Assert.Equal (100, PlayerPrefs.GetInt ("CurrentScore"));
		Assert.NotNull (Find ("blast"));
		Assert.Equal (0.5f, Get<CameraShake> ("camera").shake);
		float x = camera.position.x;
		Engine.Frame (25);
		// The shake throws the camera more than a unit ahead within 25 frames; at rest, it returns
		// to the truck's x.
		Assert.True (camera.position.x > x + 1);
		body.velocity = Vector2.zero;
		Engine.Frame (100);
		Assert.Equal (car.transform.position.x, camera.position.x, 1);
		Scenes.Touch (car.gameObject, Find ("NOS"), "OnTriggerExit2D");
		// Leaving the NOS trigger destroys it.
		Assert.Null (Find ("NOS"));
		PlayerPrefs.SetInt ("CIMC", 1);
		PlayerPrefs.SetInt ("ACIMC", 1);
		body.velocity = new Vector2 (15, 0);
		Scenes.Touch (car.gameObject, Find ("car"));
		// At 15, the hit neither scores nor breaks the car.
		Assert.Equal (100, PlayerPrefs.GetInt ("CurrentScore"));
		Assert.NotNull (Find ("car"));
		body.velocity = new Vector2 (25, 0);
		Scenes.Touch (car.gameObject, Find ("car"));
		// At 25, the hit adds 150, swaps the car for kharaabCar and clears both CIMC and ACIMC.
		Assert.Equal (250, PlayerPrefs.GetInt ("CurrentScore"));
		Assert.Null (Find ("car"));
		Assert.NotNull (Find ("kharaabCar"));
		Assert.Equal (0, PlayerPrefs.GetInt ("CIMC") + PlayerPrefs.GetInt ("ACIMC"));
	}

	[Fact]
	public void HangingBridgeMovesThreeSecondsAfterContact () {
		CarController car = Level ();
		Scenes.Touch (car.gameObject, Find ("bridge"));
		Engine.Frame (140);
		Assert.NotNull (Find ("Red"));
		// At 140 frames (2.8 s), the bridge still waits on red.
		Assert.Equal (150, Find ("bridge").transform.position.x);
		Engine.Frame (20);
		// By 160 frames (3.2 s), red has given way to green.
		Assert.Null (Find ("Red"));
		Assert.NotNull (Find ("Green"));
		Assert.Null (Find ("green1"));
		Engine.Frame (60);
		// Within 60 more frames, the bridge reaches its 160 target and red1 swaps for green1.
		Assert.Equal (160, Find ("bridge").transform.position.x);
		Assert.Null (Find ("red1"));
		Assert.NotNull (Find ("green1"));
	}

	[Fact]
	public void RodContactDropsTheChainsOrFiresTheCanon () {
		CarController car = Level ();
		GameObject rod = Find ("rod");
		Scenes.Touch (car.gameObject, rod);
		// Without ifcanon, the contact drops both hinge joints and removes the rod's script.
		Assert.Null (Find ("chain").GetComponent<HingeJoint2D> () ?? Find ("chain2").GetComponent<HingeJoint2D> ());
		Assert.Null (rod.GetComponent<RODOnCollisionEnter> ());
		car = Level ();
		rod = Find ("rod");
		rod.GetComponent<RODOnCollisionEnter> ().ifcanon = true;
		Scenes.Touch (car.gameObject, rod);
		Assert.False (rod.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("CameraShift"));
	}

	[Fact]
	public void LoopMakesOnePolygonSolidAndTheOtherATrigger () {
		CarController car = Level ();
		Scenes.Touch (car.gameObject, Find ("loop"));
		Assert.False (Get<PolygonCollider2D> ("onpoly").isTrigger);
		Assert.True (Get<PolygonCollider2D> ("offpoly").isTrigger);
	}

	[Fact]
	public void NutTurnsAndFlareCycles () {
		Level ();
		Find ("nut").transform.rotation = Quaternion.identity;
		var flare = Get<Animator> ("flare");
		Engine.Frame (50);
		// 50 frames at speed 90 turn the nut -90 degrees about z, so z = sin(-45°) = -0.7071.
		Assert.Equal (-0.7071f, Find ("nut").transform.rotation.z, 3);
		Assert.True (flare.GetBool ("FlareAnim"));
		Engine.Frame (75);
		Assert.True (flare.GetBool ("FlareAnim2") && !flare.GetBool ("FlareAnim"));
		Engine.Frame (75);
		Assert.True (flare.GetBool ("FlareAnim3") && !flare.GetBool ("FlareAnim2"));
		Engine.Frame (250);
		// After stage 3, the flare goes back to stage 2, not stage 1.
		Assert.True (flare.GetBool ("FlareAnim2") && !flare.GetBool ("FlareAnim3"));
	}

	[Fact]
	public void FallingOutReloadsTheLevel () {
		CarController car = Level ("DestLevel2");
		Scenes.Touch (car.gameObject, Find ("fallzone"));
		// Falling out destroys this truck, and the reload puts a new one of the same name in its
		// place.
		Assert.False (car);
		Assert.NotNull (Find ("truck"));
		Assert.Equal ("DestLevel2", Application.loadedLevelName);
	}
}
