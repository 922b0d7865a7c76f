/*
 * Animates the menu in, plays button clicks, and quits on Escape. Start runs as a coroutine, so
 * each WaitForSeconds delays the next tween and the elements arrive one after another, while
 * Title's pulse and sway keep looping. Play1, More1 and Policy each play the "Click_S" sound, wait
 * half a second, then load scene index 2 or open a URL from AdsIds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Main_Menu : MonoBehaviour {
	public GameObject Cake, Title, Play, Couple, More;

	// Use this for initialization
	IEnumerator Start () {
		// A loop count of -1 with Yoyo pulses Title back and forth between its starting scale and
		// 0.9 without end.
		Title.transform.DOScale (new Vector3 (0.9f, 0.9f, 0), 1).SetEase (Ease.OutBounce).SetLoops (-1, LoopType.Yoyo);
		yield return new WaitForSeconds (0.4f);
		Cake.transform.DOMove (new Vector3 (1.99f, -0.65f, 0), 0.7f).SetEase (Ease.OutBounce);
		GameObject.Find ("Move_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.4f);
		More.transform.DOMove (new Vector3 (-1.94f, -1.66f, 0), 0.7f).SetEase (Ease.OutBounce);
		yield return new WaitForSeconds (0.4f);
		Title.transform.DOMove (new Vector3 (0.76f, 1.94f, 0), 0.7f).SetEase (Ease.InOutBack);
		yield return new WaitForSeconds (0.4f);
		Couple.transform.DOMove (new Vector3 (-2.89f, -0.04f, 0), 1f).SetEase (Ease.Linear);
		Title.transform.DORotate (new Vector3 (0, 0, 5), 2.5f, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Yoyo);
		yield return new WaitForSeconds (1f);
		// OutBack pops Play slightly past full size and settles at 1, and the looping tween after
		// the next wait then pulses it between 1 and 0.9.
		Play.transform.DOScale (new Vector3 (1f, 1f, 0), 0.7f).SetEase (Ease.OutBack);
		yield return new WaitForSeconds (1f);
		Play.transform.DOScale (new Vector3 (0.9f, 0.9f, 0), 0.7f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
	}

	IEnumerator Play1 () {
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		// The half-second wait lets the click sound start before the scene is replaced.
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (2);
	}

	IEnumerator More1 () {
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Application.OpenURL(AdsIds.moreGames);
	}

	IEnumerator Policy () {
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Application.OpenURL(AdsIds.PrivacyPolicy);
	}

	void Update () {
		// GetKeyDown fires once per press, so a press still held from the scene before doesn't quit.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
}
