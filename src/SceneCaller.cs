/*
 * Runs the main menu. Start restores sound and vibration from PlayerPrefs, buttons toggle them,
 * and Animator bools slide the panels in and out. SlideLevels stores the pressed mode button's
 * name in whichMode and shows locks from the completion keys that levels write under their scene
 * names. Level1 to Level4 branch on whichMode, so SlideLevels must run first. The remaining
 * methods open store and share pages.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SceneCaller : MonoBehaviour {
	public Animator anim ;
	/// <summary>
	/// These mirror the Sound and Vibration prefs so the toggle methods can flip them; Start sets
	/// both from PlayerPrefs.
	/// </summary>
	bool soundtick;
	bool vibtick;
	public Animator soundAnimator;
	public Animator vibAnimator;
	public Animator optionAnimator;
	public Animator LevelsAnimator;
	/// <summary>
	/// Stays null until SlideLevels runs; until then, every level button loads nothing.
	/// </summary>
	string whichMode;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject coming1;
	public GameObject coming2;
	// Use this for initialization
	void Start () {
		coming1.SetActive (false);
		coming2.SetActive (false);
		// On a first run every key reads 0, so this turns sound on before the mute check below.
		if(PlayerPrefs.GetInt ("onetime") == 0){
			PlayerPrefs.SetInt ("Sound",1);
			PlayerPrefs.SetInt ("onetime", 1);
				}
		if(PlayerPrefs.GetInt ("Sound") == 0){
				AudioListener.pause = true;
		}else{
				AudioListener.pause = false;
		}
		audio.Play ();
		// First-run defaults: both toggles ticked and both prefs set to 1; the checks below then
		// re-read the same values.
		if (PlayerPrefs.GetInt ("tickOnce") == 0) {
			PlayerPrefs.SetInt ("tickOnce" , 1);
			soundtick = true;
			soundAnimator.SetBool("Tick" , true);
			vibtick = true;
			vibAnimator.SetBool("VibTick" , true);
			PlayerPrefs.SetInt ("Vibration" , 1);
			PlayerPrefs.SetInt ("Sound" , 1);
				}
		if(PlayerPrefs.GetInt ("Vibration") == 1){
			vibtick = true;
			vibAnimator.SetBool ("VibTick" , true);
			} else if(PlayerPrefs.GetInt ("Vibration") == 0){
			vibtick = false;
			vibAnimator.SetBool ("VibTick" , false);
				}
		if(PlayerPrefs.GetInt ("Sound") == 1){
			soundtick = true;
			soundAnimator.SetBool ("Tick" , true);
			} else if (PlayerPrefs.GetInt ("Sound") == 0) {
			soundtick = false;
			soundAnimator.SetBool ("Tick" , false);
				}
	}
	public void SlideMode(){
	anim.SetBool("IsSlideMode" , true);
	anim.SetBool("SlideModeBAck" ,false);
	}

	public void SlideModeBack(){
	anim.SetBool("SlideModeBAck" ,true);
	anim.SetBool("IsSlideMode" , false);	
	}

	/// <summary>
	/// Flips the flag and writes it straight to Sound, pausing or resuming all audio through
	/// AudioListener.
	/// </summary>
	public void soundTick(){
		soundtick = !soundtick;
		if (soundtick) {
			soundAnimator.SetBool("Tick" , true);
			PlayerPrefs.SetInt ("Sound" , 1);
			AudioListener.pause = false;
				} else if (!soundtick) {
			soundAnimator.SetBool("Tick" , false);
			PlayerPrefs.SetInt ("Sound" , 0);
			AudioListener.pause = true;
				}
	}

	public void VibTick(){
		vibtick = !vibtick;
	if(vibtick){
		vibAnimator.SetBool ("VibTick" , true);
		PlayerPrefs.SetInt ("Vibration" , 1);
		} else if(!vibtick){
		vibAnimator.SetBool ("VibTick" , false);
		PlayerPrefs.SetInt ("Vibration" , 0);
			}
	}

	public void optionMenu(){
		optionAnimator.SetBool("OptionSlide" , true);
		optionAnimator.SetBool("OptionSlideBack" , false);
	}

	public void OptionMenuSlideBAck(){
		optionAnimator.SetBool("OptionSlide" , false);
		optionAnimator.SetBool("OptionSlideBack" , true);		
	}

	public void SlideLevels(){
		// The clicked button's GameObject name selects the mode, so the buttons must be named
		// exactly Carriage, Destruction or Story.
		whichMode = EventSystem.current.currentSelectedGameObject.name;
		if (whichMode == "Carriage") {
			// Lock n+1 shows while level n has no completion mark; for example, a clear of Level1
			// writes 1 under that name and hides lock2.
			if(PlayerPrefs.GetInt("Level1") == 0){
				lock2.SetActive (true);
				}else{
				lock2.SetActive(false);
				}

			if(PlayerPrefs.GetInt("Level2") == 0){
			lock3.SetActive (true);
			}else{
			lock3.SetActive(false);
			}

			if(PlayerPrefs.GetInt("Level3") == 0){
				lock4.SetActive (true);
			}else{
				lock4.SetActive(false);
			}
				} else if (whichMode == "Destruction") {
			if (PlayerPrefs.GetInt ("DestLevel1") == 0) {
				lock2.SetActive (true);
			} else {
				lock2.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("DestLevel2") == 0) {
				lock3.SetActive (true);
			} else {
				lock3.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("DestLevel3") == 0) {
				lock4.SetActive (true);
			} else {
				lock4.SetActive (false);
			}
				} else if (whichMode == "Story") {
						if (PlayerPrefs.GetInt ("Arena1") == 0) {
								lock2.SetActive (true);
						} else {
								lock2.SetActive (false);
						}
						coming1.SetActive (true);
						coming2.SetActive (true);
			}
		LevelsAnimator.SetBool("LevelsSlide" , true);
		LevelsAnimator.SetBool("LevelsSlideBack" , false);
	}

	public void SlideLevelsBack(){
		LevelsAnimator.SetBool("LevelsSlide" , false);
		LevelsAnimator.SetBool("LevelsSlideBack" , true);
		coming1.SetActive (false);
		coming2.SetActive (false);	
	}

	/// <summary>
	/// Level1 has no lock check and loads for each of the three modes.
	/// </summary>
	public void Level1(){
			if (whichMode == "Carriage") {
					Application.LoadLevel ("Level1");
			} else if (whichMode == "Destruction") {
					Application.LoadLevel ("DestLevel1");
			} else if (whichMode == "Story") {
					Application.LoadLevel ("Arena1");
			}
	}

	/// <summary>
	/// Loads only when the previous level's key is exactly 1, matching the lock that SlideLevels
	/// shows.
	/// </summary>
	public void Level2() {
		if(whichMode == "Carriage"){
				if(PlayerPrefs.GetInt("Level1") == 1){
						Application.LoadLevel("Level2");
						}
				} else if (whichMode == "Destruction") {
					if (PlayerPrefs.GetInt ("DestLevel1") == 1) {
							Application.LoadLevel ("DestLevel2");
					}
					} else if (whichMode == "Story") {
					if (PlayerPrefs.GetInt ("Arena1") == 1) {
							Application.LoadLevel ("Arena2");
					}		
				}
		}

	/// <summary>
	/// Only Carriage and Destruction have a third level here; with Story selected, nothing loads.
	/// </summary>
	public void Level3() {
		if(whichMode == "Carriage"){
			if(PlayerPrefs.GetInt("Level2") == 1){
				Application.LoadLevel("Level3");
			}
				} else if (whichMode == "Destruction") {
			if (PlayerPrefs.GetInt ("DestLevel2") == 1) {
				Application.LoadLevel ("DestLevel3");
			}
				}
	}

	public void Level4() {
		if(whichMode == "Carriage"){
			if(PlayerPrefs.GetInt("Level3") == 1){
				Application.LoadLevel("Level4");
			}
				} else if (whichMode == "Destruction") {
			if (PlayerPrefs.GetInt ("DestLevel3") == 1) {
				Application.LoadLevel ("DestLevel4");
			}
				}
	}
	/// <summary>
	/// Opens the app's store listing through the platform's URL handler.
	/// </summary>
	public void rate(){
		Application.OpenURL("market://details?id=com.example.stunttruckgame");
	}
	
	public void more(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
	}
	
	public void share(){
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.stunttruckgame");
	}

}
