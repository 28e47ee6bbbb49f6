// The start: it does the engine's part. It builds in code what the Menu and level scenes hold,
// runs the frames and passes in keys, taps and contacts.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Scenes {
	// The scenes in build order, under the names that the scripts load; every level has one layout.
	public static void Register () {
		Engine.Register ("Menu", Menu);
		// Every name loads the same Level layout, so any level can be loaded and holds the same
		// objects.
		foreach (string level in new [] { "Level1", "Level2", "Level3", "Level4", "DestLevel1", "DestLevel2", "DestLevel3", "DestLevel4", "Arena1", "Arena2" })
			Engine.Register (level, Level);
	}

	public static void Menu () {
		GameObject menu = Make ("menu");
		// The menu object needs its own source: the tests expect menu.audio to be playing once the
		// menu starts.
		menu.AddComponent<AudioSource> ();
		var caller = menu.AddComponent<SceneCaller> ();
		caller.anim = Make<Animator> ("modes");
		caller.soundAnimator = Make<Animator> ("soundTick");
		caller.vibAnimator = Make<Animator> ("vibTick");
		caller.optionAnimator = Make<Animator> ("options");
		caller.LevelsAnimator = Make<Animator> ("levels");
		caller.lock2 = Make ("lock2");
		caller.lock3 = Make ("lock3");
		caller.lock4 = Make ("lock4");
		caller.coming1 = Make ("coming1");
		caller.coming2 = Make ("coming2");
		// These three buttons exist so Tap can find and select them by name; which one is selected
		// decides the mode.
		Make ("Carriage");
		Make ("Destruction");
		Make ("Story");
	}

	public static void Level () {
		GameObject ground = Make ("ground", 0, -1);
		ground.tag = "Ground";
		// Layer 8 must match the ground_layers masks below: 1 << 8 is 256, the bit for layer 8.
		ground.layer = 8;
		ground.AddComponent<Collider2D> ().size = new Vector2 (2000, 1);
		// Crashing into this tag wrecks the truck without counting towards GOA.
		Make ("stuntCar", -20, 0).AddComponent<Collider2D> ().gameObject.tag = "StuntCar";

		var car = Make<CarController> ("truck", 0, 1);
		GameObject truck = car.gameObject;
		truck.tag = "Player";
		truck.AddComponent<Rigidbody2D> ();
		truck.AddComponent<Collider2D> ().size = new Vector2 (4, 2);
		car.car = truck.transform;
		car.power = 100;
		car.reverse = 50;
		car.com = Make ("com", 0, -0.5f, truck);
		car.fwheel = Make ("fwheel", 1.5f, -1, truck).transform;
		car.bwheel = Make ("bwheel", -1.5f, -1, truck).transform;
		car.frigid = car.fwheel.gameObject.AddComponent<Rigidbody2D> ();
		car.brigid = car.bwheel.gameObject.AddComponent<Rigidbody2D> ();
		var grounded = car.fwheel.gameObject.AddComponent<ISGrounded> ();
		grounded.GroundCheck1 = Make ("groundCheck1", 0, -0.5f, car.fwheel.gameObject).transform;
		grounded.value = 0.2f;
		grounded.ground_layers = 1 << 8;
		var grounded2 = car.bwheel.gameObject.AddComponent<ISGrounded2> ();
		grounded2.GroundCheck1 = Make ("groundCheck2", 0, -0.5f, car.bwheel.gameObject).transform;
		grounded2.value = 0.2f;
		grounded2.ground_layers = 1 << 8;
		car.race = Make<RCCUIController> ("race");
		car.brake = Make<RCCUIController> ("brake");
		car.left = Make<RCCUIController> ("left");
		car.right = Make<RCCUIController> ("right");
		car.Reload = Make<RCCUIController> ("Reload");
		// Press finds buttons by name among active objects only, so Reload can be pressed only
		// once the game shows it.
		car.reload = car.Reload.gameObject;
		car.reload.SetActive (false);
		car.D = Make ("D");
		car.R = Make ("R");
		GameObject fuel = Make ("fuel");
		// -7.3 is the full gauge: refuelling at the tank puts the y back to exactly this.
		car.healthBar = Make ("healthBar", 0, -7.3f, fuel);
		car.canvas = Hidden ("canvas");
		car.fuelout = Hidden ("fuelout");
		car.tapretry = Hidden ("tapretry");
		car.pauseanim = Make<Animator> ("pause");
		Make<GameGUIMAnager> ("gui").pause = car.pauseanim;

		GameObject camera = Make ("camera", 0, 1);
		camera.tag = "MainCamera";
		// 18 is the resting zoom the camera returns to once the race pedal is let go.
		camera.AddComponent<Camera> ().orthographicSize = 18;
		var shake = camera.AddComponent<CameraShake> ();
		var follow = camera.AddComponent<SmoothFollow2D> ();
		follow.target = truck.transform;
		follow.truckXvalue = -20;
		follow.shiftVAlue = 10;

		// The crash copies this object, and the copy's name gets "(Clone)" appended; that name is
		// how the wreck is found.
		var wreck = Make<ExplosionEffect> ("destroyed bike copy");
		wreck.tyre1 = Make ("tyre1", -1.5f, -1, wreck.gameObject);
		wreck.tyre2 = Make ("tyre2", 1.5f, -1, wreck.gameObject);
		wreck.tyre3 = Make ("tyre3", 0, -1, wreck.gameObject);
		wreck.body = Make ("body", 0, 0, wreck.gameObject);
		foreach (GameObject part in new [] { wreck.tyre1, wreck.tyre2, wreck.tyre3, wreck.body })
			part.AddComponent<Rigidbody2D> ();
		Engine.Prefab (wreck.gameObject);

		GameObject roof = Make ("roof", 0, 1, truck);
		roof.AddComponent<Collider2D> ();
		var crash = roof.AddComponent<DestroyTruck> ();
		crash.shakeOBJ = shake;
		crash.destroyedTruck = wreck.gameObject;
		crash.mainTruck = truck;
		crash.taptoretry = car.tapretry;
		crash.RacePedal = car.race.gameObject;
		crash.brakeP = car.brake.gameObject;
		crash.left = car.left.gameObject;
		crash.right = car.right.gameObject;
		crash.D = car.D;
		crash.R = car.R;
		crash.reload = car.reload;
		crash.fuelTank = fuel;
		crash.distance = Make ("distance");
		var crash2 = roof.AddComponent<Destroytruck2> ();
		// Gives Destroytruck2 DestroyTruck's values field by field. Every public field of
		// Destroytruck2 needs a public namesake on DestroyTruck, or GetField gives null and this
		// throws. Fields set on crash after this loop are not copied.
		foreach (var field in typeof(Destroytruck2).GetFields ())
			field.SetValue (crash2, typeof(DestroyTruck).GetField (field.Name).GetValue (crash));

		var clear = Make<Animator> ("levelClear");
		var fail = Make<Animator> ("levelFail");
		GameObject score1 = Hidden ("score1");
		for (int i = 0; i < 5; i++) {
			// Stones sit at x 10, 12, 14, 16 and 18, and all five share the clear and fail
			// animators and the score object.
			var stone = Make<DestroyStone> ("stone" + i, 10 + 2 * i, 0);
			stone.RequiredPackages = 3;
			stone.anim = clear;
			stone.failanim = fail;
			stone.score1 = score1;
			stone.gameObject.AddComponent<MoveStone> ().speed = 500;
			stone.gameObject.AddComponent<Rigidbody2D> ();
			stone.gameObject.AddComponent<Collider2D> ();
		}
		Trigger ("ramp", 30, 0).tag = "Ramps";
		Trigger ("EndPipe", 40, 0).tag = "EndPipe";
		var instruction = Make<PackageInstruction> ("instruction");
		instruction.anim = instruction.gameObject.AddComponent<Animator> ();

		GameObject tank = Trigger ("FuelTank", 60, 1);
		tank.AddComponent<Animator> ();
		tank.AddComponent<FuelTank> ();
		var nos = Trigger ("NOS", 70, 1).AddComponent<NOS> ();
		nos.shakeOBJ = shake;
		nos.blast = Hidden ("blast");
		var impact = Make<ImpactForce> ("car", 80, 0);
		impact.gameObject.AddComponent<Collider2D> ();
		// A hit at a relative speed of 15 leaves this car standing; one at 25 wrecks it.
		impact.forceImpact = 20;
		impact.shakeOBJ = shake;
		impact.kharaabCar = Hidden ("kharaabCar");
		Trigger ("out1", 90, 0).AddComponent<OntirggerEnter> ().out1 = true;
		Trigger ("in1", 120, 0).AddComponent<OntirggerEnter> ().in1 = true;

		var rod = Make<RODOnCollisionEnter> ("rod", 100, 2);
		rod.gameObject.AddComponent<Collider2D> ();
		rod.chain = Make ("chain", 99, 4);
		rod.chain2 = Make ("chain2", 101, 4);
		rod.chain.AddComponent<HingeJoint2D> ();
		rod.chain2.AddComponent<HingeJoint2D> ();
		Make<RotateNutt> ("nut", 110, 2).speed = 90;
		var loop = Trigger ("loop", 130, 0).AddComponent<RoundActiver> ();
		// Both polygons sit at the same spot. Touching the loop makes onpoly solid and offpoly a
		// trigger.
		loop.ONpoly = Make<PolygonCollider2D> ("onpoly", 135, 5);
		loop.ONpoly.isTrigger = true;
		loop.OFFpoly = Make<PolygonCollider2D> ("offpoly", 135, 5);
		loop.onpoly = true;
		loop.ofpoly = true;
		var bridge = Make<MoveHangingBridge> ("bridge", 150, 0);
		bridge.gameObject.AddComponent<Collider2D> ();
		// The bridge moves from its x of 150 to this x of 160.
		bridge.target = Make ("bridgeTarget", 160, 0);
		bridge.Red = Make ("Red");
		bridge.Green = Hidden ("Green");
		bridge.red1 = Make ("red1");
		bridge.green1 = Hidden ("green1");
		GameObject flare = Make ("flare");
		flare.AddComponent<Animator> ();
		flare.AddComponent<FlareAnimator> ();
		// Touching this reloads the current level.
		Trigger ("fallzone", 0, -50).AddComponent<GamerOverTrigger> ();
	}

	// Passes in a contact as the engine's physics would: both objects hear of it, as a trigger
	// where either collider is one.
	public static void Touch (GameObject a, GameObject b, string trigger = "OnTriggerEnter2D") {
		// Both objects need a Collider2D, or reading isTrigger throws.
		var ca = a.GetComponent<Collider2D> ();
		var cb = b.GetComponent<Collider2D> ();
		if (ca.isTrigger || cb.isTrigger) {
			a.SendMessage (trigger, cb);
			b.SendMessage (trigger, ca);
		} else {
			// Each side gets its own velocity relative to the other: a gets a - b and b gets b -
			// a. The trigger name is ignored for a solid pair.
			Vector2 velocity = Velocity (a) - Velocity (b);
			a.SendMessage ("OnCollisionEnter2D", new Collision2D (b, velocity));
			b.SendMessage ("OnCollisionEnter2D", new Collision2D (a, -velocity));
		}
	}

	// A finger goes down on, or comes up from, an on-screen button.
	public static void Press (string button, bool down) {
		// Find skips inactive objects, so the button must be showing and must carry the handler,
		// or this throws.
		GameObject go = GameObject.Find (button);
		if (down)
			go.GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
		else
			go.GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
	}

	// A tap on a menu button: the event system selects it and its click runs.
	public static void Tap (string button, Action click) {
		// Selection comes first because the click reads which button was selected. Carriage,
		// Destruction and Story open different level sets.
		EventSystem.current.currentSelectedGameObject = GameObject.Find (button);
		click ();
	}

	static Vector2 Velocity (GameObject go) {
		// Objects without a Rigidbody2D count as standing still.
		return go.rigidbody2D ? go.rigidbody2D.velocity : Vector2.zero;
	}

	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		var go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		// This is set after parenting, so x and y are offsets from the parent.
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static T Make<T> (string name, float x = 0, float y = 0) where T : Component, new() {
		return Make (name, x, y).AddComponent<T> ();
	}

	static GameObject Hidden (string name) {
		GameObject go = Make (name);
		// GameObject.Find cannot see an inactive object until the game shows it.
		go.SetActive (false);
		return go;
	}

	static GameObject Trigger (string name, float x, float y) {
		GameObject go = Make (name, x, y);
		go.AddComponent<Collider2D> ().isTrigger = true;
		return go;
	}
}

public static class Program {
	// Loads Menu, taps Carriage and Level1, and holds the race pedal for three seconds.
	public static void Main () {
		Scenes.Register ();
		Application.LoadLevel ("Menu");
		// One frame after each load lets the new scene's scripts run before objects are looked up.
		Engine.Frame ();
		var menu = GameObject.Find ("menu").GetComponent<SceneCaller> ();
		Scenes.Tap ("Carriage", menu.SlideLevels);
		// Level1 loads only after a mode has been tapped. With no mode, the menu stays.
		menu.Level1 ();
		Engine.Frame ();
		Print ("before");
		Scenes.Press ("race", true);
		// 150 frames make the three seconds, at 50 frames a second.
		Engine.Frame (150);
		Scenes.Press ("race", false);
		Print ("after 3 s on the race pedal");
	}

	static void Print (string when) {
		// healthBar's local y is the fuel gauge. It falls as fuel burns.
		Console.WriteLine ("{0}: scene {1}, truck speed {2:0.0}, camera size {3:0.00}, fuel gauge {4:0.0}", when, Application.loadedLevelName,
			GameObject.Find ("truck").rigidbody2D.velocity.magnitude, Camera.main.orthographicSize, GameObject.Find ("healthBar").transform.localPosition.y);
	}
}
