/*
 * Runs the main menu: Awake sets the global audio volume from the saved "sounds" value, and Update
 * turns the Escape key into opening or closing one dialog. Each show method marks DialogOpen,
 * switches off the clickable parts of every entry in Buttons so clicks cannot reach the menu
 * behind, and activates at most one of the two panels. HideAllPanel undoes all of this and clears
 * the saved "escbtn" flag.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour
{

	[SerializeField]
	GameObject ExistPanel;

	[SerializeField]
	GameObject RateUs;

	[SerializeField]
	GameObject[] Buttons;

	[SerializeField]
	Sprite soundOn;

	[SerializeField]
	Sprite soundOff;

	bool DialogOpen;

	void Awake ()
	{
		// A missing key reads as 0, so sound starts muted until 1 has been saved, and any other
		// stored value leaves the volume as it is.
		if (PlayerPrefs.GetInt ("sounds") == 0) {
			AudioListener.volume = 0;
			Debug.LogError ("uncomenet following line");
		}
		if (PlayerPrefs.GetInt ("sounds") == 1) {
			Debug.LogError ("uncomenet following line");
			AudioListener.volume = 1;
		}
	}

	void Update ()
	{

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!DialogOpen) {
				// Escape opens a dialog only in build index 1, but it closes an open dialog in any
				// scene.
				if(Application.loadedLevel == 1)
				{
					if(PlayerPrefs.GetInt("escbtn") == 0)
					{
						PlayerPrefs.SetInt("escbtn", 1);
						// Once the store has been opened, "RateUs" is 1 and the exit panel shows
						// in place of the rate prompt.
						if(PlayerPrefs.GetInt("RateUs") == 0)
						{
							RateUsShow();
						}
						else
						{
							ExitPanelShow ();
						}
					}
					else
					{
						// PlayerPrefs keeps "escbtn" across runs, so it can still be 1 with no
						// dialog open; this press then only resets the state, and the next press
						// opens a dialog.
						PlayerPrefs.SetInt("escbtn", 0);
						HideAllPanel ();
					}
				}

			}
			else
			{
				PlayerPrefs.SetInt("escbtn", 0);
				
				HideAllPanel ();
			}
		}
	}


	public void ExitPanelShow ()
	{
		DialogOpen = true;
		DisableAllButtons ();

		ExistPanel.SetActive (true);
		this.RateUs.SetActive (false);
	}

	public void InAppBuyShow ()
	{
		DialogOpen = true;
		DisableAllButtons ();
		ExistPanel.SetActive (false);
		this.RateUs.SetActive (false);
	}
	
	public void RateUsShow ()
	{
		DialogOpen = true;
		DisableAllButtons ();
		ExistPanel.SetActive (false);
		this.RateUs.SetActive (true);
	}

	public void ExitApplication ()
	{
		Application.Quit ();
	}



	public void HideAllPanel ()
	{
		DialogOpen = false;
		PlayerPrefs.SetInt("escbtn", 0);
		EnableAllButons ();
		ExistPanel.SetActive (false);
		this.RateUs.SetActive (false);
	}

	public void DisableAllButtons ()
	{
		Debug.LogError ("if using tk2d, uncoment tk2button condition & must remove this log");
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

	void PrivacyPolicy ()
	{
		Application.OpenURL (AdsIds.PrivacyPolicy);
	}

	void GoingToStore ()
	{
		PlayerPrefs.SetInt ("RateUs", 1);
		Application.OpenURL (AdsIds.appId);
	}

	void MoreGames ()
	{
		Application.OpenURL (AdsIds.moreGames);
	}

	void Disable_Sound ()
	{
		AudioListener.volume = 0;
		Debug.LogError ("uncomenet following line");	
		PlayerPrefs.SetInt ("sounds", 0);
	}

	void Enable_Sound ()
	{
		AudioListener.volume = 1;
		Debug.LogError ("uncomenet following line");	
		PlayerPrefs.SetInt ("sounds", 1);
	}


	void playgame ()
	{
		Debug.Log ("play game");
		// The buttons are switched off first so that no second click lands during the one-second
		// wait before build index 2 loads.
		DisableAllButtons ();
		Invoke ("loadnextlevel", 1);
	}

	void loadnextlevel ()
	{
		Application.LoadLevel (2);
	}
}
