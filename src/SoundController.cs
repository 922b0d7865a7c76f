using UnityEngine;

public class SoundController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Keeps this object and its audio alive when scenes change.
		DontDestroyOnLoad(this.gameObject);
	}

	void Update () {

	}

}
