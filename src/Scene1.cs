/*
 * Runs an ingredient-gathering step. Start drops seven objects into place one after another (the
 * egg bowl among them), each with a bounce and a shared sound. Public coroutines each pour, crack
 * or tip one ingredient into shared layers and then send its container off screen. Each of these
 * coroutines ends with a tween whose OnComplete calls Count_It, so Count tracks finished
 * ingredients. Update polls Count every frame, slides Machine in once the count reaches 7, and
 * loads scenes by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using DG.Tweening;

public class Scene1 : MonoBehaviour {

	/// <summary>
	/// Scene objects animated by the coroutines below. Machine moves only after all seven
	/// ingredient sequences have reported through Count_It.
	/// </summary>
	public GameObject Powder,Sugar,Milk,Salt,ButterB,Egg1,Flour,Machine;
	public Sprite EggSp;
	public Sprite[] MachineSp;
	/// <summary>
	/// Number of completed ingredient sequences. It reaches 7 after the last one, and Update then
	/// sets it to 8 to mark that Machine was already sent in.
	/// </summary>
	private int Count;

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the 0.5 s waits stagger the drops. Each
	/// item lands with OutBounce and replays the same Item_S clip.
	/// </summary>
	IEnumerator Start(){
		Count = 0;
		// SetLoops(-1, Yoyo) makes both buttons pulse forever between their original scale and the
		// target scale.
		GameObject.Find ("Ind").transform.DOScale (new Vector3 (0.9f, 0.9f, 0), 0.3f).SetEase (Ease.OutBack).SetLoops(-1,LoopType.Yoyo);
		GameObject.Find ("Next").transform.DOScale (new Vector3 (0.95f, 0.95f, 0), 0.7f).SetEase (Ease.OutBack).SetLoops(-1,LoopType.Yoyo);

		yield return new WaitForSeconds (0.5f);
		Powder.transform.DOMove (new Vector3 (-2.88f, -1.675f, 0), 0.5f, false).SetEase (Ease.OutBounce);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Salt.transform.DOMove (new Vector3 (-1.698f, -1.638f, 0), 0.5f, false).SetEase (Ease.OutBounce);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Sugar.transform.DOMove (new Vector3 (1.69f, -1.82f, 0), 0.5f, false).SetEase (Ease.OutBounce);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("EBowl").transform.DOMove (new Vector3 (2.38f, -1.21f, 0), 0.5f, false).SetEase (Ease.OutBounce);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		ButterB.transform.DOMove (new Vector3 (-1.47f, -1.22f, 0), 0.5f, false).SetEase (Ease.OutBounce);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Milk.transform.DOMove (new Vector3 (-2.761f, -0.287f, 0), 0.5f, false).SetEase (Ease.OutBounce);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Flour.transform.DOMove (new Vector3 (3.386f, -1.86f, 0), 0.2f, false).SetEase (Ease.OutBounce);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Moves the powder over the bowl and tilts it 90 degrees after 0.2 s. PowderL then grows to
	/// full scale while Ly1 shrinks to zero over 4 s, after a 0.4 s delay. Both scale tweens end
	/// 4.4 s after the tilt, so the 4.5 s wait lets them finish before the container tilts back and
	/// leaves to x = 7.11. That exit tween's completion counts the ingredient.
	/// </summary>
	public IEnumerator Rotate_Powder(){
		Powder.transform.DOMove (new Vector3 (1.05f, 1.27f, 0), 0.4f, false);
		yield return new WaitForSeconds (0.2f);
		Powder.transform.DORotate (new Vector3 (0, 0, 90), 0.4f, RotateMode.Fast);
		GameObject.Find ("Particle_Powder").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("PowderL").transform.DOScale (new Vector3 (1,1,0),4 ).SetDelay(0.4f).SetEase (Ease.Linear);
		GameObject.Find ("Ly1").transform.DOScale (new Vector3 (0,0,0),4 ).SetDelay(0.4f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (4.5f);
		Powder.transform.DORotate (new Vector3 (0, 0, 0), 0.2f, RotateMode.Fast);
		Powder.transform.DOMove (new Vector3 (7.11f, 1.85f, 0), 0.2f, false).SetDelay(0.3f).OnComplete(Count_It);

	}

	/// <summary>
	/// Same pour sequence as Rotate_Powder, using SugarL and Ly2. The closing 0.2 s wait does not
	/// affect counting, which comes from the exit tween's OnComplete.
	/// </summary>
	public IEnumerator Rotate_Sugar(){
		Sugar.transform.DOMove (new Vector3 (1.45f, 1.27f, 0), 0.4f, false);
		yield return new WaitForSeconds (0.2f);
		Sugar.transform.DORotate (new Vector3 (0, 0, 90), 0.4f, RotateMode.Fast);
		GameObject.Find ("Particle_Sugar").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("SugarL").transform.DOScale (new Vector3 (1,1,0),4 ).SetDelay(0.4f).SetEase (Ease.Linear);
		GameObject.Find ("Ly2").transform.DOScale (new Vector3 (0,0,0),4 ).SetDelay(0.4f).SetEase (Ease.Linear);
		yield return new WaitForSeconds (4.5f);
		Sugar.transform.DORotate (new Vector3 (0, 0, 0), 0.2f, RotateMode.Fast);
		Sugar.transform.DOMove (new Vector3 (7.11f, 1.85f, 0), 0.2f, false).SetDelay(0.3f).OnComplete(Count_It);
		yield return new WaitForSeconds (0.2f);

	}

	/// <summary>
	/// Tips the salt a full 180 degrees, and only SaltL grows; no layer is shrunk here.
	/// </summary>
	public IEnumerator Rotate_Salt(){
		Salt.transform.DOMove (new Vector3 (-0.142f, 0.95f, 0), 0.4f, false);
		yield return new WaitForSeconds (0.2f);
		Salt.transform.DORotate (new Vector3 (0, 0, 180), 0.4f, RotateMode.Fast);
		GameObject.Find ("Particle_Salt").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("SaltL").transform.DOScale (new Vector3 (1,1,0),4 ).SetDelay(0.4f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (4.5f);
		Salt.transform.DORotate (new Vector3 (0, 0, 0), 0.2f, RotateMode.Fast);
		Salt.transform.DOMove (new Vector3 (7.11f, 1.85f, 0), 0.2f, false).SetDelay(0.3f).OnComplete(Count_It);
	}

	/// <summary>
	/// Pours milk into a flatter MilkL shape (0.65 by 0.5) after a 0.6 s delay. Unlike the other
	/// containers, this one exits to the left at x = -7.11.
	/// </summary>
	public IEnumerator Rotate_Milk(){
		Milk.transform.DOMove (new Vector3 (1.48f, 1.42f, 0), 0.2f, false);
		yield return new WaitForSeconds (0.2f);
		Milk.transform.DORotate (new Vector3 (0, 0, 90), 0.4f, RotateMode.Fast);
		GameObject.Find ("Particle_Milk").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Milk_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("MilkL").transform.DOScale (new Vector3 (0.65f, 0.5f,0),4 ).SetDelay(0.6f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (4.5f);
		// Plays the Particle_1 burst and its sound as the pour ends. Count_It plays the same pair
		// again when the exit tween completes.
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Particle_S").GetComponent<AudioSource> ().Play ();
		Milk.transform.DORotate (new Vector3 (0, 0, 0), 0.2f, RotateMode.Fast);
		Milk.transform.DOMove (new Vector3 (-7.11f, 0.81f, 0), 0.2f, false).SetDelay(0.3f).OnComplete(Count_It);
	}

	/// <summary>
	/// Brings the egg over the bowl, then after 0.4 s swaps in EggSp at half scale. Y1 is enlarged
	/// and dropped over 0.6 s. After 0.7 s, EggL pops in and Y1 is destroyed. The egg leaves right,
	/// but the count comes from EBowl's 0.1 s exit to the left.
	/// </summary>
	public IEnumerator Move_Egg1(){
		Egg1.transform.DOMove (new Vector3 (0.8f,0.95f, 0), 0.4f, false);
		yield return new WaitForSeconds (0.4f);
		Egg1.transform.localScale = new Vector3 (0.5f, 0.5f, 0);
		Egg1.GetComponent<SpriteRenderer> ().sprite = EggSp;
		GameObject.Find ("Y1").transform.localScale = new Vector3 (0.7f, 0.7f, 0);
		GameObject.Find ("Y1").transform.DOMove (new Vector3 (0.849f, -0.728f, 0), 0.6f, false);
		GameObject.Find ("Egg_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.7f);
		GameObject.Find ("EggL").transform.DOScale (new Vector3 (1,1, 0), 0.5f).SetEase (Ease.OutBack);
		Destroy (GameObject.Find ("Y1"));
		yield return new WaitForSeconds (0.2f);
		Egg1.transform.DOMove (new Vector3 (7f, 1.08f, 0), 0.9f, false);
		GameObject.Find ("EBowl").transform.DOMove (new Vector3 (-7f, -1.372f, 0), 0.1f, false).OnComplete(Count_It);
	}

	/// <summary>
	/// Tilts the butter, then slides B1, B2 and B3 to the same point 0.3 s apart. Each slide raises
	/// the matching B11–B13 sprite to sorting order 11 and plays Item_S. After 1 s the moving
	/// pieces are removed, the butter rights itself, and it leaves left. That exit completes the
	/// count.
	/// </summary>
	public IEnumerator Rotate_Butter(){
		ButterB.transform.DOMove (new Vector3 (-0.8f, 1.53f, 0), 0.9f, false);
		yield return new WaitForSeconds (0.2f);
		ButterB.transform.DORotate (new Vector3 (0, 0, -90), 0.4f, RotateMode.Fast);
		yield return new WaitForSeconds (0.6f);
		GameObject.Find ("B1").transform.DOMove (new Vector3 (0.276f, -0.654f, 0), 0.2f, false);
		GameObject.Find ("B11").GetComponent<SpriteRenderer> ().sortingOrder = 11;
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("B2").transform.DOMove (new Vector3 (0.276f, -0.654f, 0), 0.2f, false);
		GameObject.Find ("B12").GetComponent<SpriteRenderer> ().sortingOrder = 11;
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Item_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("B3").transform.DOMove (new Vector3 (0.276f, -0.654f, 0), 0.2f, false);
		GameObject.Find ("B13").GetComponent<SpriteRenderer> ().sortingOrder = 11;
		yield return new WaitForSeconds (1f);
		// i runs 1 to 3, so only B1–B3 are destroyed; B11–B13 stay in the scene.
		for (int i = 1; i < 4; i++) {
			Destroy (GameObject.Find ("B" + i));
		}
		ButterB.transform.DORotate (new Vector3 (0, 0, 0), 0.4f, RotateMode.Fast);
		yield return new WaitForSeconds (0.5f);
		ButterB.transform.DOMove (new Vector3 (-7f,1.067f, 0), 0.8f, false).OnComplete(Count_It);

	}

	/// <summary>
	/// Same pour as Rotate_Powder, with FlourL growing while Ly3 shrinks, and the same drop and
	/// exit points.
	/// </summary>
	public IEnumerator Rotate_Flour(){
		Flour.transform.DOMove (new Vector3 (1.05f, 1.27f, 0), 0.4f, false);
		yield return new WaitForSeconds (0.2f);
		Flour.transform.DORotate (new Vector3 (0, 0, 90), 0.4f, RotateMode.Fast);
		GameObject.Find ("Particle_Flour").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("FlourL").transform.DOScale (new Vector3 (1,1,0),4 ).SetDelay(0.4f).SetEase (Ease.Linear);
		GameObject.Find ("Ly3").transform.DOScale (new Vector3 (0,0,0),4 ).SetDelay(0.4f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (4.5f);
		Flour.transform.DORotate (new Vector3 (0, 0, 0), 0.2f, RotateMode.Fast);
		Flour.transform.DOMove (new Vector3 (7.11f, 1.85f, 0), 0.2f, false).SetDelay(0.3f).OnComplete(Count_It);
	}

	/// <summary>
	/// OnComplete target of every ingredient's final tween. It counts one finished ingredient and
	/// plays a burst with its sound.
	/// </summary>
	void Count_It(){
		Count++;
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();GameObject.Find ("Particle_S").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// The 0.5 s wait lets the click sound play before LoadScene replaces the scene with build
	/// index 3.
	/// </summary>
	IEnumerator Next_1(){
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (3);
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape returns to build index 1.
			SceneManager.LoadScene (1);
		}
		// Count is set to 8 right after the tween is issued, so Machine's delayed slide starts
		// only once instead of on every frame.
		if (Count == 7) {
			Machine.transform.DOMove (new Vector3 (2.95f, -0.38f, 0), 0.2f, false).SetDelay(0.8f);
			Count = 8;
		}
	}
}
