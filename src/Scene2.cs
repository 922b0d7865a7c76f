/*
 * Runs a fill step in which a draggable bag pours into a bowl. Start slides the bag and bowl in,
 * wobbles Next, and hooks the bag's Drag press and release events to start and stop the pouring
 * particles and sound. Update polls the shared GameManager.Instance.Fill_It flag and reacts each
 * time it is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using DG.Tweening;

public class Scene2 : MonoBehaviour {
	public GameObject Bag,Next,Bowl;
	private int Count;

	void Start(){
		// Clears the shared flag so a value left set elsewhere does not count as a fill on the
		// first frame.
		GameManager.Instance.Fill_It = false;
		Count = 0;
		Next.transform.DORotate (new Vector3 (0,0,-15), 0.7f, RotateMode.Fast).SetLoops(-1,LoopType.Yoyo);
		Bag.transform.DOLocalMove (new Vector3 (1.672f, 0.841f, 0), 0.7f, false).SetDelay(0.9f).SetEase (Ease.OutBack);
		Bowl.transform.DOMove (new Vector3 (-0.164f, -1.213f, 0), 0.7f, false).SetEase (Ease.OutBack).SetDelay(0.5f);
		Bag.GetComponent<Drag> ().ActionDownEvent += Play_Part;
		Bag.GetComponent<Drag> ().ActionUpEvent += Stop_Part;
	}

	public void Play_Part(){
		GameObject.Find ("Particle_F").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Play ();
	}

	public void Stop_Part(){
		GameObject.Find ("Particle_F").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Stop ();
	}

	/// <summary>
	/// Reads Count before Update increments it. Fills one and two (Count 0 and 1) empty the bowl
	/// and bring it back. The third fill (Count 2) ends the step.
	/// </summary>
	IEnumerator Move_Bowl(){
		if (Count < 2) {
			GameObject.Find ("Particle_F").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Partilce_S").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Stop ();
			Bowl.transform.DOMove (new Vector3 (7f, -1.213f, 0), 0.3f, false).SetEase (Ease.OutBack);
			yield return new WaitForSeconds (0.5f);
			GameManager.Instance.Fill_It = false;
			// Both 0.001 s tweens act as instant resets. The layer vanishes and the bowl jumps to
			// x = -7, then slides back in after a 0.5 s delay.
			GameObject.Find ("Layer").transform.DOScale (new Vector3 (0,0,0), 0.001f).SetEase (Ease.Linear);
			Bowl.transform.DOMove (new Vector3 (-7f, -1.213f, 0), 0.001f, false).SetEase (Ease.OutBack);
			Bowl.transform.DOMove (new Vector3 (-0.164f, -1.213f, 0), 0.7f, false).SetEase (Ease.OutBack).SetDelay(0.5f);
		} else {
			// Removing Drag stops further dragging. The bag then snaps off screen and Next slides
			// in.
			Destroy (Bag.GetComponent<Drag> ());
			Bag.transform.DOMove (new Vector3 (7f, -1.213f, 0), 0.001f, false).SetEase (Ease.OutBack);
			GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("Particle_F").GetComponent<ParticleSystem> ().Stop ();
			Next.transform.DOLocalMove (new Vector3 (3.45f, 0, 0), 0.5f, false).SetEase (Ease.OutBack);
			GameObject.Find ("Clapping_S").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		}


	}

	IEnumerator Next_1(){
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (4);
	}


	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene (2);
		}
		// The flag is cleared in the same frame, so each set starts Move_Bowl once. StartCoroutine
		// runs it up to its first yield before Count++ executes.
		if (GameManager.Instance.Fill_It == true) {
			StartCoroutine ("Move_Bowl");
			Count++;
			GameManager.Instance.Fill_It = false;
		}
	}
}
