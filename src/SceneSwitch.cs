using UnityEngine;

public class SceneSwitch : MonoBehaviour {


	public int time;
	public int scene;

	 void Start(){
		// Each run of this scene overwrites the saved choice with sound on.
		PlayerPrefs.SetInt("sounds",1);
		// After "time" seconds, build index "scene" loads.
		Invoke ("Switch", time);
	}


 void Switch(){
		Application.LoadLevel (scene);
	}

	void Update(){
	}
}
