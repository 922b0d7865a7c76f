/*
 * Runs a three-cake scraping step in which, while the mouse button is held, the spoon follows the
 * pointer. On each frame the pointer ray hits an object tagged Cake, a Mask is spawned under the
 * Masks object and Count rises. The GameManager flags Cake1 to Cake3 mark the active cake by being
 * false, so Update completes cake 1 at 140 hits, cake 2 at 100 and cake 3 at 60. Each completion
 * clears the masks, reveals that cake's layer, brings the next cake and locks input with Hide_It.
 * After the third cake the Next control appears, and its coroutine loads the next scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene4 : MonoBehaviour {

	public GameObject Cake1;
	public GameObject Cake2;
	public GameObject Cake3;

	public GameObject Mask;
	public GameObject Bowl;
	public GameObject Spoon;

	public GameObject Layer1;
	public GameObject Layer2;
	public GameObject Layer3;
	public GameObject Next;

	private Vector3 Position;
	private bool Hide_It;
	private int Count;
	// Use this for initialization
	void Start () {
		Hide_It = false;
		Count = 0;

		// Only Cake1 is false, so only the first completion branch in Update can fire until it
		// hands over to Cake2.
		GameManager.Instance.Cake1 = false;
		GameManager.Instance.Cake2 = true;
		GameManager.Instance.Cake3 = true;
		Next.transform.DOScale(new Vector3(0.95f,0.95f,0),0.7f).SetEase(Ease.OutBack).SetLoops(-1,LoopType.Yoyo);
		Cake1.transform.DOMove (new Vector3 (0.16f, -0.66f, 0), 0.7f).SetEase (Ease.OutBack).SetDelay (0.5f);
		Bowl.transform.DOMove (new Vector3 (-3.42f, -1.31f, 0f), 0.5f).SetDelay (0.8f).SetEase (Ease.OutBack);
	}

	IEnumerator Do_ItFalse(){
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("Particle_S").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (1.2f);
		Hide_It = false;
	}

	IEnumerator Next_1(){
		GameObject.Find ("Click_S").GetComponent<AudioSource>().Play();
		// The 0.5 s wait lets the click sound play before build index 6 loads.
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (6);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape loads build index 4.
			SceneManager.LoadScene (4);
		}

		// Each branch fires once, because it sets its own flag to true; Count is then reset to 0,
		// or for cake 3 left at 61 with input locked.
		if (Count == 140 && !GameManager.Instance.Cake1) {
			// Moving the layer under the Scene4 object before deactivating Cake1 keeps it visible
			// if it was a child of Cake1. Setting maskInteraction to None then draws it whole
			// instead of only where masks are.
			Layer1.transform.SetParent (GameObject.Find ("Scene4").transform);
			Cake1.SetActive (false);
			Layer1.GetComponent<SpriteRenderer> ().maskInteraction = SpriteMaskInteraction.None;
			// Removes Drag from the spoon and parks it at (-3.48, -0.93); the mouse branch below
			// still moves it once Hide_It clears.
			Destroy (Spoon.GetComponent<Drag> ());
			Spoon.transform.DOMove (new Vector3 (-3.48f, -0.93f, 0), 0.3f).SetEase (Ease.Linear);
			Cake2.transform.DOMove (new Vector3 (0.18f, 0.19f, 0), 0.7f).SetEase (Ease.OutBack).SetDelay (0.5f);
			Count = 141;
			Hide_It = true;
			 // Destroy takes effect at the end of the frame, so childCount stays fixed and every
			 // index still points at a mask during this loop.
			 for (int i = 0; i<GameObject.Find ("Masks").transform.childCount; i++) {
				Destroy (GameObject.Find ("Masks").transform.GetChild (i).gameObject);
			}
			Count = 0;
			GameManager.Instance.Cake1 = true;
			GameManager.Instance.Cake2 = false;
			// Do_ItFalse clears Hide_It after 1.2 s, which equals the next cake's 0.5 s delay plus
			// its 0.7 s move.
			StartCoroutine ("Do_ItFalse");

		} else if (Count == 100 && !GameManager.Instance.Cake2) {
			Layer2.transform.SetParent (GameObject.Find ("Scene4").transform);
			Cake2.SetActive (false);
			Layer2.GetComponent<SpriteRenderer> ().maskInteraction = SpriteMaskInteraction.None;
			Spoon.transform.DOMove (new Vector3 (-3.48f, -0.93f, 0), 0.3f).SetEase (Ease.Linear);
			Cake3.transform.DOMove (new Vector3 (0.18f, 0.9f, 0), 0.7f).SetEase (Ease.OutBack).SetDelay (0.5f);
			Count = 91;
			GameManager.Instance.Cake2 = true;
			GameManager.Instance.Cake3 = false;
			Hide_It = true;
			 for (int i = 0; i<GameObject.Find ("Masks").transform.childCount; i++) {
				Destroy (GameObject.Find ("Masks").transform.GetChild (i).gameObject);
			}
			StartCoroutine ("Do_ItFalse");
			Count = 0;
		} else if (Count == 60 && !GameManager.Instance.Cake3) {
			Layer3.transform.SetParent (GameObject.Find ("Scene4").transform);
			Cake3.SetActive (false);
			Layer3.GetComponent<SpriteRenderer> ().maskInteraction = SpriteMaskInteraction.None;
			Spoon.transform.DOMove (new Vector3 (-3.48f, -0.93f, 0), 0.3f).SetEase (Ease.Linear);
			Count = 61;
			GameManager.Instance.Cake3 = true;
			Hide_It = true;
			for (int i = 0; i<GameObject.Find ("Masks").transform.childCount; i++) {
				Destroy (GameObject.Find ("Masks").transform.GetChild (i).gameObject);
			}
			// No Do_ItFalse is started here, so Hide_It stays true and dragging stays off once the
			// last cake is done.
			Hide_It = true;
			GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("Clapping_S").GetComponent<AudioSource> ().Play ();
			Next.transform.DOMove (new Vector3 (4.09f, 2.41f, 0f), 0.5f).SetEase (Ease.OutBack);
		}

		if (Input.GetMouseButton (0) && !Hide_It) {
			// Uses the ray origin's x and y as the pointer's world position; the spoon follows it
			// even when nothing is hit.
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Position = new Vector3 (ray.origin.x, ray.origin.y, 0);
			Spoon.transform.position = Position;

			RaycastHit hit;
			// Physics.Raycast reports the nearest collider within 100 units. A spawned mask whose
			// collider sits in front of the cake therefore takes the hit, and that frame adds
			// nothing unless the mask is tagged Cake.
			if (Physics.Raycast (ray, out hit, 100) && hit.transform.tag == "Cake"){
				GameObject mask = Instantiate (Mask, Position, Quaternion.identity);
				mask.transform.parent = GameObject.Find ("Masks").transform;
				mask.GetComponent<BoxCollider> ().size = new Vector3 (2, 2, 3);
				// Count rises by one per counted frame, so a threshold of 140 means 140 frames
				// with a cake hit.
				Count++;
			}
		}
	}
}
