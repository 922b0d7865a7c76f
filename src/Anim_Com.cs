/*
 * Call_Next tweens the Next object into place, plays a particle burst, removes Obj's Drag
 * component before bouncing Obj aside, and swaps the mixing and machine sounds for clapping.
 */
using UnityEngine;
using DG.Tweening;

public class Anim_Com : MonoBehaviour {


	public void Call_Next()
	{
		GameObject.Find ("Next").transform.DOMove (new Vector3 (4.01f, 2.11f, 0), 0.5f).SetEase(Ease.OutBack);
		GameObject.Find ("Particle_2").GetComponent<ParticleSystem> ().Play ();
		Destroy (GameObject.Find ("Obj").GetComponent<Drag> ());
		GameObject.Find ("Obj").transform.DOMove (new Vector3 (7f, 0.82f, 0), 0.7f).SetEase(Ease.OutBounce);

		GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Machine_S").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Clapping_S").GetComponent<AudioSource> ().Play ();

	}
}
