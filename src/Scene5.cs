/*
 * Runs a three-cake decorating step in which Change_Sp picks a 1-based decoration for the current
 * cake. It shows a preview on the cake's layer, turns the spoon into the matching bag sprite and
 * unlocks input. While the mouse is held inside a fixed rectangle, the spoon follows the pointer,
 * and on each frame the ray hits a Cake-tagged object a mask is spawned and Count rises. At 180,
 * 150 or 90 for cakes 1, 2 and 3, Update applies the chosen sprite to the cake, locks input and
 * shows Next. Click_Next then advances Count_Next, which selects the active cake, and its third
 * press loads build index 7.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene5 : MonoBehaviour {

	public GameObject Cake1;
	public GameObject Cake2;
	public GameObject Cake3;

	public GameObject Mask;

	public GameObject Spoon;

	public GameObject Layer1;
	public GameObject Layer2;
	public GameObject Layer3;
	public GameObject Next;

	public Sprite[] CakeSp;
	public Sprite[] CakeSp2;
	public Sprite[] CakeSp3;
	public Sprite[] BagSp;

	private bool Hide_It;
	private Vector3 Position;
	private int Count;
	/// <summary>
	/// CakeVal holds the last chosen decoration, 1-based, and every array lookup subtracts 1.
	/// </summary>
	private int CakeVal=0;
	/// <summary>
	/// Count_Next is the active cake, 0 to 2, and becomes 3 after the final press.
	/// </summary>
	private int Count_Next=0;
	// Use this for initialization
	void Start () {
		Count = 0;
		CakeVal = 0;
		Count_Next = 0;
		// Input starts locked until a decoration is chosen through Change_Sp.
		Hide_It = true;
		GameManager.Instance.Cake1_Val = 0;
		GameManager.Instance.Cake2_Val = 0;
		GameManager.Instance.Cake3_Val = 0;
		Cake1.transform.DOMove (new Vector3 (2.59f, -0.58f, 0), 0.7f).SetEase (Ease.OutBack).SetDelay (0.5f);
	}

	/// <summary>
	/// cake must be at least 1 and no larger than the length of the arrays it indexes, because 0
	/// would index -1 and throw. Example: cake 2 on the second cake stores 2, shows CakeSp2[1] and
	/// later turns the spoon into BagSp[1].
	/// </summary>
	public void Change_Sp(int cake){
		if (Count_Next == 0) {
			CakeVal = cake;
			// The choice is also written to GameManager, one field per cake, so it is kept outside
			// this component.
			GameManager.Instance.Cake1_Val = cake;
			Layer1.GetComponent<SpriteRenderer> ().sprite = CakeSp [cake - 1];
		} else if (Count_Next == 1) {
			CakeVal = cake;
			GameManager.Instance.Cake2_Val = cake;
			Layer2.GetComponent<SpriteRenderer> ().sprite = CakeSp2 [cake - 1];
		} else if (Count_Next == 2) {
			CakeVal = cake;
			GameManager.Instance.Cake3_Val = cake;
			Layer3.GetComponent<SpriteRenderer> ().sprite = CakeSp3 [cake - 1];
		}

		// Drag is added only when missing, since completion in Update destroys it; choosing again
		// mid-cake does not add a second one.
		if (!Spoon.GetComponent<Drag> ()) {
			Spoon.AddComponent<Drag> ();
        }
        // Both tweens drive the spoon's position: the first heads for x 7, and the second, delayed
        // 0.3 s, brings it to (2.38, 1.39).
        Spoon.transform.DOMove (new Vector3 (7, 1.39f, 0f), 0.5f).SetEase (Ease.OutBack);
		Spoon.transform.DOMove (new Vector3 (2.38f, 1.39f, 0f), 0.5f).SetEase (Ease.OutBack).SetDelay(0.3f);
		// Next is sent to (7.21, 2.17), so choosing again after a finish hides it, and with Count
		// reset below the cake must be filled again.
		Next.transform.DOMove (new Vector3 (7.21f, 2.17f, 0), 0.5f).SetEase (Ease.OutBack);

        Hide_It = false;
		// Destroy takes effect at the end of the frame, so the loop reaches every mask.
		for (int i = 0; i<GameObject.Find ("Masks").transform.childCount; i++) {
			Destroy (GameObject.Find ("Masks").transform.GetChild (i).gameObject);
		}
		Count = 0;
		GameObject.Find ("Click_S").GetComponent<AudioSource>().Play();
		// Swaps the spoon to the matching bag sprite after 0.2 s, using the CakeVal set above.
		StartCoroutine ("Change_SpoonSp");
	}

    
	IEnumerator Change_SpoonSp(){
		yield return new WaitForSeconds (0.2f);
		Spoon.GetComponent <SpriteRenderer> ().sprite = BagSp [CakeVal-1];
	}

	void Click_Next(){
		// Each press hides Next, moves on to the next cake and relocks input until Change_Sp is
		// called again. The finished cake's preview layer is hidden and its collider disabled, so
		// the ray no longer counts it.
		if (Count_Next == 0) {
			Next.transform.DOMove (new Vector3 (7.21f, 2.17f, 0), 0.5f).SetEase (Ease.OutBack);
			Count_Next+=1;
			Layer1.SetActive (false);
			Cake1.GetComponent<BoxCollider> ().enabled = false;
			Cake2.transform.DOMove (new Vector3 (2.59f, 0.42f, 0), 0.7f).SetEase (Ease.OutBack).SetDelay (0.5f);
			Hide_It = true;
		} else if (Count_Next == 1) {
			Next.transform.DOMove (new Vector3 (7.21f, 2.17f, 0), 0.5f).SetEase (Ease.OutBack);
			Count_Next+=1;
			Layer2.SetActive (false);
			Cake2.GetComponent<BoxCollider> ().enabled = false;
			Cake3.transform.DOMove (new Vector3 (2.59f, 1.28f, 0), 0.7f).SetEase (Ease.OutBack).SetDelay (0.5f);
			Hide_It = true;
		} else if (Count_Next == 2) {
			Next.transform.DOMove (new Vector3 (7.21f, 2.17f, 0), 0.5f).SetEase (Ease.OutBack);
			Count_Next+=1;
			// On the third press the scene at build index 7 is loaded.
			SceneManager.LoadScene (7);
			Hide_It = true;
		}
		GameObject.Find ("Click_S2").GetComponent<AudioSource>().Play();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
                SceneManager.LoadScene(5);
        }
        
		// Each threshold applies only to its own cake. Count is reset and Hide_It set, so Count
		// cannot rise again until Change_Sp unlocks input.
		if (Count == 180 && Count_Next == 0) {
			for (int i = 0; i<GameObject.Find ("Masks").transform.childCount; i++) {
				Destroy (GameObject.Find ("Masks").transform.GetChild (i).gameObject);
			}
			// The cake itself takes the chosen decoration sprite, the same CakeSp entry that was
			// previewed on Layer1.
			Cake1.GetComponent<SpriteRenderer> ().sprite=CakeSp [CakeVal-1];
			Count = 181;
			Destroy (Spoon.GetComponent<Drag> ());
			Spoon.transform.DOMove (new Vector3 (7.38f, 1.39f, 0f), 0.5f).SetEase (Ease.OutBack);
			Hide_It = true;
			Count = 0;
			// Next slides into view at (4.21, 2.17), while x 7.21 is where it is sent to hide.
			Next.transform.DOMove (new Vector3 (4.21f, 2.17f, 0), 0.5f).SetEase (Ease.OutBack);
			GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("Particle_S").GetComponent<AudioSource>().Play ();

		} else if (Count == 150 && Count_Next == 1) {
			for (int i = 0; i<GameObject.Find ("Masks").transform.childCount; i++) {
				Destroy (GameObject.Find ("Masks").transform.GetChild (i).gameObject);
			}
			Destroy (Spoon.GetComponent<Drag> ());
			Cake2.GetComponent<SpriteRenderer> ().sprite=CakeSp2 [CakeVal-1];
			Count = 151;
			Spoon.transform.DOMove (new Vector3 (7.38f, 1.39f, 0f), 0.5f).SetEase (Ease.OutBack);
			Hide_It = true;
			Count = 0;
			Next.transform.DOMove (new Vector3 (4.21f, 2.17f, 0), 0.5f).SetEase (Ease.OutBack);
			GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("Particle_S").GetComponent<AudioSource>().Play ();

		} else if (Count == 90 && Count_Next == 2) {
			for (int i = 0; i<GameObject.Find ("Masks").transform.childCount; i++) {
				Destroy (GameObject.Find ("Masks").transform.GetChild (i).gameObject);
			}
			Cake3.GetComponent<SpriteRenderer> ().sprite=CakeSp3 [CakeVal-1];
			Count = 91;
			Destroy (Spoon.GetComponent<Drag> ());
			Spoon.transform.DOMove (new Vector3 (7.38f, 1.39f, 0f), 0.5f).SetEase (Ease.OutBack);
			Hide_It = true;
			Count = 0;
			Next.transform.DOMove (new Vector3 (4.21f, 2.17f, 0), 0.5f).SetEase (Ease.OutBack);
			GameObject.Find ("Particle_1").GetComponent<ParticleSystem>().Play ();
			GameObject.Find ("Clapping_S").GetComponent<AudioSource>().Play ();

		}

		if (Input.GetMouseButton (0) && !Hide_It) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Position = new Vector3 (ray.origin.x, ray.origin.y, 0);

			// Dragging works only inside x 0.28 to 4.68 and y strictly between -1.69 and 2.86. For
			// example, a pointer at (5, 0) neither moves the spoon nor adds a mask.
			if (ray.origin.x >= 0.28f) {
				if (ray.origin.x <= 4.68f) {
					if (ray.origin.y > -1.69f) {
						if (ray.origin.y < 2.86f) {
							Spoon.transform.position = Position;

							RaycastHit hit;
							// Only hits on Cake-tagged colliders count, and the nearest collider
							// wins, so a mask collider lying in front of the cake keeps that frame
							// from counting.
							if (Physics.Raycast (ray, out hit, 100) && hit.transform.tag == "Cake") {
								GameObject mask = Instantiate (Mask, Position, Quaternion.identity);
								mask.transform.parent = GameObject.Find ("Masks").transform;
								// Masks here get a 1.7 by 1.7 collider, smaller than the 2 by 2
								// used in Scene4.
								mask.GetComponent<BoxCollider> ().size = new Vector3 (1.7f, 1.7f, 3);
								Count++;
							}
						}
					}
				}
			}
		}
	}
}
