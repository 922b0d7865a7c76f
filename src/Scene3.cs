/*
 * Drives an animated baking sequence with DOTween: a door opens, three bowls are brought in and
 * placed one after another, then a button starts a timed bake that swaps three sprites and finally
 * reveals a pulsing Next control that loads the following scene. Each bowl coroutine ends by
 * sliding the next bowl to the same staging point (-3.2, -1.08). The last one closes the door and
 * enables the On button, so the steps follow the order door, Bowl, Bowl2, Bowl3, On, Next.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene3 : MonoBehaviour {

	public GameObject Dor;
	public GameObject On;

	public GameObject Bowl;
	public GameObject Bowl2;
	public GameObject Bowl3;

	public Sprite Baked;
	public GameObject Next;
	public GameObject Ind;

	private int Count_Bowl=0;

	// Use this for initialization
	void Start () {
		// Infinite yoyo loop: the scale swings back and forth between its current value and 0.95
		// every 0.7 s.
		Next.transform.DOScale(new Vector3(0.95f,0.95f,0),0.7f).SetEase(Ease.OutBack).SetLoops(-1,LoopType.Yoyo);
		Ind.transform.DOScale(new Vector3(0.9f,0.9f,0),0.5f).SetEase(Ease.OutBack).SetLoops(-1,LoopType.Yoyo);
		Ind.transform.DOMove(new Vector3(-0.29f,0.62f,0),0.5f).SetEase(Ease.Linear);
		Count_Bowl=0;
	}
	
	void Click_Dor () {
		GameObject.Find ("Click_S").GetComponent<AudioSource>().Play();

		// Disabling the collider stops clicks from hitting the door again, so the door and bowl
		// tweens are not replayed.
		Dor.GetComponent<BoxCollider> ().enabled = false;
		Dor.transform.DOMove (new Vector3 (4.35f, 0.81f, 0), 0.5f).SetEase (Ease.Linear);
		// The 0.5 s delay lets the door finish its 0.5 s move before the first bowl slides in to
		// the staging point.
		Bowl.transform.DOMove (new Vector3 (-3.2f, -1.08f, 0), 0.5f).SetEase (Ease.Linear).SetDelay (0.5f);
		// The indicator leaves to x 7.29 in 0.2 s, and Move_Bowl3 later brings it back to (2.77,
		// 1.18).
		Ind.transform.DOMove (new Vector3 (7.29f, 0f, 0), 0.2f).SetEase (Ease.Linear);
	}

	public IEnumerator Move_Bowl(){
		// Places the bowl at its final spot with an overshooting ease while shrinking it to 0.6;
		// Bowl2 and Bowl3 use 0.5 and 0.4 at points further left.
		Bowl.transform.DOMove (new Vector3(1,0.27f,0), 0.5f).SetEase (Ease.OutBack);
		Bowl.transform.DOScale (new Vector3 (0.6f, 0.6f, 0), 0.5f).SetEase (Ease.Linear);

		GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("Partilce_S").GetComponent<AudioSource>().Play ();

		// The 0.7 s wait covers the 0.5 s placement; with the 0.5 s delay below, Bowl2 starts
		// moving 1.2 s after this coroutine begins.
		yield return new WaitForSeconds (0.7f);

		Bowl2.transform.DOMove (new Vector3 (-3.2f, -1.08f, 0), 0.5f).SetEase (Ease.Linear).SetDelay (0.5f);
	}

	public IEnumerator Move_Bowl2(){
		Bowl2.transform.DOMove (new Vector3(-0.534f,0.196f,0), 0.5f).SetEase (Ease.OutBack);
		Bowl2.transform.DOScale (new Vector3 (0.5f, 0.5f, 0), 0.5f).SetEase (Ease.Linear);
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("Partilce_S").GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds (0.7f);

		Bowl3.transform.DOMove (new Vector3 (-3.2f, -1.08f, 0), 0.5f).SetEase (Ease.Linear).SetDelay (0.5f);
	}

	public IEnumerator Move_Bowl3(){
		Bowl3.transform.DOMove (new Vector3(-1.842f,0.11f,0), 0.5f).SetEase (Ease.OutBack);
		Bowl3.transform.DOScale (new Vector3 (0.4f, 0.4f, 0), 0.5f).SetEase (Ease.Linear);
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("Partilce_S").GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds (0.7f);

		// The door returns to x -0.43, and the 0.3 s pause staggers the indicator's move after it.
		Dor.transform.DOMove (new Vector3 (-0.43f, 0.81f, 0), 0.5f).SetEase (Ease.Linear);
		yield return new WaitForSeconds (0.3f);
		Ind.transform.DOMove (new Vector3 (2.77f, 1.18f, 0f), 0.5f).SetEase (Ease.Linear);
		// This is the one place the class enables On, and Click_On disables it again, so each
		// enable allows one bake.
		On.GetComponent<tk2dButton> ().enabled = true;
	}

	IEnumerator Click_On(){
		GameObject.Find ("Click_S").GetComponent<AudioSource>().Play();

		On.GetComponent<tk2dButton> ().enabled = false;
		Ind.transform.DOMove (new Vector3 (7.29f, 0f, 0), 0.2f).SetEase (Ease.Linear);
		GameObject.Find ("Timer").GetComponent<AudioSource> ().Play ();

		// Four 2 s steps: Bake1, Bake2 and Bake3 take the Baked sprite at 2, 4 and 6 s, and the
		// timer sound stops at 8 s.
		yield return new WaitForSeconds (2);
		GameObject.Find ("Bake1").GetComponent<SpriteRenderer> ().sprite = Baked;
		GameObject.Find ("Bake1").transform.localPosition = new Vector3 (0, 0.31f, 0);

		yield return new WaitForSeconds (2);
		GameObject.Find ("Bake2").GetComponent<SpriteRenderer> ().sprite = Baked;
		GameObject.Find ("Bake2").transform.localPosition = new Vector3 (0, 0.31f, 0);

		yield return new WaitForSeconds (2);
		GameObject.Find ("Bake3").GetComponent<SpriteRenderer> ().sprite = Baked;
		GameObject.Find ("Bake3").transform.localPosition = new Vector3 (0, 0.31f, 0);

		yield return new WaitForSeconds (2);
		GameObject.Find ("Timer").GetComponent<AudioSource> ().Stop ();

		// The door goes back to x 4.35, the same position Click_Dor moved it to.
		Dor.transform.DOMove (new Vector3 (4.35f, 0.81f, 0), 0.5f).SetEase (Ease.Linear);
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("Clapping_S").GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds (1);

		// Next appears 1 s after the applause, about 9 s after the click.
		Next.transform.DOMove (new Vector3 (3.25f, 0.32f, 0f), 0.5f).SetEase (Ease.OutBack);
	}

	IEnumerator Next_1(){
		GameObject.Find ("Click_S2").GetComponent<AudioSource>().Play();
		// Waiting 0.5 s lets the click sound play before LoadScene replaces the scene at build
		// index 5.
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (5);
	}

	// Update is called once per frame
	void Update () {
		// Escape loads build index 3.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene (3);
		}
	}
}
