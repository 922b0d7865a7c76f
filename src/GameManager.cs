/*
 * Game-wide state lives in a lazily created singleton reached through Instance; Drag keeps the
 * pre-drag position in Old_Pos here.
 */
using UnityEngine;

public class GameManager {

	private static GameManager instance;

	private GameManager () {
	}

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		} 
	}

	public Vector3 Old_Pos;
	public bool Fill_It;
	public bool Cake1;
	public int Cake1_Val = 1;
	public bool Cake2;
	public int Cake2_Val = 2;
	public bool Cake3;
	public int Cake3_Val = 3;
}
