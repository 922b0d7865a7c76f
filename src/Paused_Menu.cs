/*
 * Handles the pause panel's buttons. Each navigation button follows one order: Realtime runs
 * _delay after 0.2 s of real time, which hides the panel, saves "pause" as 0 and sets time scale
 * back to 1. An Invoke then loads a scene 1 s later in game time. The sound buttons set the global
 * volume, save "sounds" for the next menu start, and show the sound object that fits the new
 * state.
 */
using UnityEngine;
using System.Collections;

public class Paused_Menu : MonoBehaviour
{
	
	
	[SerializeField]
	GameObject[] Buttons;
	
	[SerializeField]
	GameObject soundOn;
	
	[SerializeField]
	GameObject soundOff;

	[SerializeField]
	GameObject pauseBtn;
	
	void Awake ()
	{
	}

	void Start(){
	}
	
	
	void Paused_Fun ()
	{
	}
	
	void PanelOff ()
	{
		Debug.LogError ("cross button + resume");
		// Closes the panel and resumes play without loading any scene.
		StartCoroutine (Realtime (.2f, _delay));
	}
	
	// Invoke waits in scaled time, which stands still while the game is paused with time scale 0,
	// so the panel's own delays wait in real time.
	IEnumerator Realtime (float time, System.Action action)
	{
		yield return new WaitForSecondsRealtime (time);
		action ();
	}
	
	void _delay ()
	{
		this.gameObject.SetActive (false);
		PlayerPrefs.SetInt ("pause", 0);
		Time.timeScale = 1;
	}
	
	void enable_sounds(){
		AudioListener.volume = 1;
		// While sound plays the soundOff object shows, and while muted the soundOn object shows.
		soundOn.SetActive(false);
		soundOff.SetActive(true);
		PlayerPrefs.SetInt ("sounds", 1);
		
	}
	void Disable_sounds(){
		AudioListener.volume = 0;
		soundOn.SetActive(true);
		soundOff.SetActive(false);
		PlayerPrefs.SetInt ("sounds", 0);
	}
	
	void Home_Fun ()
	{
		Debug.Log ("Go to the Home Screen (MainMenu)");
		// _delay runs 0.2 s after the click in real time and restores time scale 1; the load
		// follows after 1 s of game time, so time scale is back to 1 when the scene changes.
		StartCoroutine (Realtime (.2f, _delay));
		Invoke("gotohome", 1);
	}	
	void gotohome(){
		Application.LoadLevel ("Scene1");
	}
	
	void Back_Fun ()
	{
		Debug.Log ("Go to the Previous Page ");
		StartCoroutine (Realtime (.2f, _delay));
		Invoke("myBackBtn", 1);
	}
	void myBackBtn(){
		// The previous page is taken to be the scene one build index lower, so from index 3 this
		// loads 2.
		Application.LoadLevel (Application.loadedLevel - 1);
	}
	void Restart_Fun ()
	{
		Debug.Log ("Reload the Current Scene ");
		StartCoroutine (Realtime (.2f, _delay));
		Invoke("myrestartBtn", 1);
	}	
	void myrestartBtn(){
		
		// The same build index is loaded again, which restarts the scene.
		Application.LoadLevel (Application.loadedLevel);
	}	
	void GoingToStore ()
	{
		PlayerPrefs.SetInt ("RateUs", 1);
		Application.OpenURL (AdsIds.appId);
	}
	
	void More_Page ()
	{
		// The panel stays open and time stays paused, and the page opens after 0.5 s of real time.
		StartCoroutine (Realtime (.5f, gotomorepage));
	}
	
	void gotomorepage(){
		Application.OpenURL (AdsIds.moreGames);
	}
	
	public void DisableAllButtons ()
	{
		Debug.LogError ("if using tk2d, uncoment tk2button condition & must remove this log");
		// Each button's 2D collider, UI Button and 3D collider are switched off where present, so
		// a button with none of them is left untouched.
		for (int i=0; i<Buttons.Length; i++) {
			if (Buttons [i].GetComponent<BoxCollider2D> ()) {
				Buttons [i].GetComponent<BoxCollider2D> ().enabled = false;
			}
			if (Buttons [i].GetComponent<UnityEngine.UI.Button> ()) {
				Buttons [i].GetComponent<UnityEngine.UI.Button> ().enabled = false;
			}
			if (Buttons [i].GetComponent<BoxCollider> ()) {
				Buttons [i].GetComponent<BoxCollider> ().enabled = false;
			}
		}
	}
	
	public void EnableAllButons ()
	{
		Debug.LogError ("if using tk2d, uncoment tk2button condition & must remove this log");
		for (int i=0; i<Buttons.Length; i++) {
			if (Buttons [i].GetComponent<BoxCollider2D> ()) {
				Buttons [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
			if (Buttons [i].GetComponent<UnityEngine.UI.Button> ()) {
				Buttons [i].GetComponent<UnityEngine.UI.Button> ().enabled = true;
			}
			if (Buttons [i].GetComponent<BoxCollider> ()) {
				Buttons [i].GetComponent<BoxCollider> ().enabled = true;
			}
		}
	}
}
