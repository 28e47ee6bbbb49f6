/*
 * Button handlers for the in-game pause panel and scene changes. Each scene load first sets
 * Time.timeScale back to 1, so a lowered time scale is not carried into the loaded scene.
 */
using UnityEngine;

public class GameGUIMAnager : MonoBehaviour {
	public Animator pause;
	// Use this for initialization
	void Start () {
		
	}
	public void PauseSlide(){
		pause.SetBool ("PauseSlideIn" , true);
		pause.SetBool ("PauseSlideBack" , false);
	}

	public void Resume(){
		Time.timeScale = 1f;
		pause.SetBool ("PauseSlideIn" , false);
		pause.SetBool ("PauseSlideBack" , true);
	}
	public void Retry(){
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void SLevels(){
		Time.timeScale = 1f;
		Application.LoadLevel("Menu");
	}


	public void nextLevel(){
		Time.timeScale = 1f;
		// Depends on build order: it loads whichever scene sits at the next build index.
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void LoadADD(){
		if (PlayerPrefs.GetInt ("PauseAd") == 2) {
			PlayerPrefs.SetInt ("Pause" , 1);
			PlayerPrefs.SetInt ("PauseAd" , 0);
		} else {
			PlayerPrefs.SetInt ("PauseAd" , PlayerPrefs.GetInt ("PauseAd") + 1);
		}
	}	
}
