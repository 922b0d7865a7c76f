/*
 * Shows oth on some starts until the store has been opened.
 */
using UnityEngine;

public class RateUs : MonoBehaviour
{
	public static int counter = 1;
	public GameObject oth;
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt ("RateUs") != 1) {
			counter++;
			print(counter);
			// counter outlives scene loads; from 1 it shows on the third start, then on every
			// second start.
			if (counter % 4 == 0) {
				counter=2;
				oth.SetActive(true);
			}
		}

	}

	void HideAllPanel ()
	{

		oth.SetActive(false);
	}

	void GoingToStore ()
	{
		PlayerPrefs.SetInt ("RateUs", 1);
		Application.OpenURL (AdsIds.appId);
	}
}
