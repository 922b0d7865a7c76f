/*
 * Each particle hit grows the "Layer" object's y scale by 0.004, with x fixed at 0.93. Once y
 * passes 0.99, Fill_It is set and growth stops.
 */
using UnityEngine;

public class Part_Col : MonoBehaviour {

	void OnParticleCollision (GameObject other) {
		if (GameObject.Find ("Layer").transform.localScale.y < 0.99f && !GameManager.Instance.Fill_It) {
			GameObject.Find ("Layer").transform.localScale = new Vector3 (0.93f, GameObject.Find ("Layer").transform.localScale.y + 0.004f, 1);
			if (GameObject.Find ("Layer").transform.localScale.y > 0.99f) {
				GameManager.Instance.Fill_It = true;
			}
		}
	}
}
