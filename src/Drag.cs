/*
 * Lets the player drag a sprite with the mouse and reacts when it reaches a target area.
 * OnMouseDown records the grab offset and start position. OnMouseDrag moves the object each frame
 * and tests its position against a rectangle picked by the object's name. OnMouseUp returns it to
 * the start position unless it is tagged Toppings. Every named object except Obj removes this
 * component and starts a named coroutine once inside its rectangle. Obj instead runs or pauses a
 * mixer while it stays inside.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// OnMouse callbacks only fire on objects with a collider; RequireComponent makes Unity add a
/// BoxCollider when Drag is added in the editor.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour {

	/// <summary>
	/// These events are raised on press, on every drag frame before the target checks, and on
	/// release; the null checks allow them to have no listeners.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;


	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the pointer at press time, added back during dragging
	/// so the object does not jump onto the cursor.
	/// </summary>
	private Vector3 offset;

	void OnMouseDown()
	{

		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = true;

		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}

		// This is kept in the shared singleton, so only one drag origin exists at a time;
		// OnMouseUp reads it back to return the object here.
		GameManager.Instance.Old_Pos = transform.position;

		// While it is held, the Baking child drops to order 0 and Ind rises to 5; OnMouseUp
		// restores both, and a drop on a target lowers Ind again.
		if (gameObject.transform.tag == "Baking") 
		{
			gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 5;
			GameObject.Find ("Down_S").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.tag == "Items") 
		{
			GameObject.Find ("Drag_Down").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.name == "Obj") 
		{
			GameObject.Find ("Machine_S").GetComponent<AudioSource> ().Play ();
		}

	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;

		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}

			// Each nested test is strict, so the rectangle is open: for Milk, x must lie in
			// (-2.65, 0.64) and y in (-1.34, 2.04), so (0, 0) triggers but a point exactly on an
			// edge does not.
			if (gameObject.transform.name == "Milk") {
				if (gameObject.transform.position.x > -2.65f) {
					if (gameObject.transform.position.x < 0.64f) {
						if (gameObject.transform.position.y > -1.34f) {
							if (gameObject.transform.position.y < 2.04f) {
								// Removing the component stops further drag frames, and stops
								// OnMouseUp running on this object, so it is not sent back to
								// Old_Pos.
								Destroy (gameObject.GetComponent<Drag> ());
								// StartCoroutine with a string only finds a method of exactly this
								// name on that Scene1 component, so renaming the method fails at
								// runtime, not at compile time.
								GameObject.Find ("Scene1").GetComponent<Scene1> ().StartCoroutine ("Rotate_Milk");
								GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 0;
							}
						}
					}
				}
			}

			// Powder, Salt, BBowl and Egg1 below share x in (-0.647, 1.449) and y in (-0.957,
			// 1.12); Sugar and Flour use slightly larger bounds.
			if (gameObject.transform.name == "Sugar") {
				if (gameObject.transform.position.x > -0.647f) {
					if (gameObject.transform.position.x < 1.71f) {
						if (gameObject.transform.position.y > -0.91f) {
							if (gameObject.transform.position.y < 1.12f) {
								Destroy (gameObject.GetComponent<Drag> ());
								GameObject.Find ("Scene1").GetComponent<Scene1> ().StartCoroutine ("Rotate_Sugar");
								GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 0;
							}
						}
					}
				}
			}

			if (gameObject.transform.name == "Flour") {
				if (gameObject.transform.position.x > -0.647f) {
					if (gameObject.transform.position.x < 1.71f) {
						if (gameObject.transform.position.y > -1.34f) {
							if (gameObject.transform.position.y < 1.12f) {
								Destroy (gameObject.GetComponent<Drag> ());
								GameObject.Find ("Scene1").GetComponent<Scene1> ().StartCoroutine ("Rotate_Flour");
								GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 0;
							}
						}
					}
				}
			}

			if (gameObject.transform.name == "Powder") {
				if (gameObject.transform.position.x > -0.647f) {
					if (gameObject.transform.position.x < 1.449f) {
						if (gameObject.transform.position.y > -0.957f) {
							if (gameObject.transform.position.y < 1.12f) {
								Destroy (gameObject.GetComponent<Drag> ());
								GameObject.Find ("Scene1").GetComponent<Scene1> ().StartCoroutine ("Rotate_Powder");
								GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 0;
							}
						}
					}
				}
			}

			if (gameObject.transform.name == "Salt") {
				if (gameObject.transform.position.x > -0.647f) {
					if (gameObject.transform.position.x < 1.449f) {
						if (gameObject.transform.position.y > -0.957f) {
							if (gameObject.transform.position.y < 1.12f) {
								Destroy (gameObject.GetComponent<Drag> ());
								GameObject.Find ("Scene1").GetComponent<Scene1> ().StartCoroutine ("Rotate_Salt");
								GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 0;
							}
						}
					}
				}
			}

			if (gameObject.transform.name == "BBowl") {
				if (gameObject.transform.position.x > -0.647f) {
					if (gameObject.transform.position.x < 1.449f) {
						if (gameObject.transform.position.y > -0.957f) {
							if (gameObject.transform.position.y < 1.12f) {
								Destroy (gameObject.GetComponent<Drag> ());
								GameObject.Find ("Scene1").GetComponent<Scene1> ().StartCoroutine ("Rotate_Butter");
								GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 0;
							}
						}
					}
				}
			}
			if (gameObject.transform.name == "Egg1") {
				if (gameObject.transform.position.x > -0.647f) {
					if (gameObject.transform.position.x < 1.449f) {
						if (gameObject.transform.position.y > -0.957f) {
							if (gameObject.transform.position.y < 1.12f) {
								Destroy (gameObject.GetComponent<Drag> ());
								GameObject.Find ("Scene1").GetComponent<Scene1> ().StartCoroutine ("Move_Egg1");
								GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 0;
							}
						}
					}
				}
			}
			// Obj keeps its Drag component, so entering x (-0.647, 1.449), y (-0.12, 0.42) runs
			// the mixer and leaving pauses it, as often as the player moves in and out.
			if (gameObject.transform.name == "Obj") {
				if (gameObject.transform.position.x > -0.647f) {
					if (gameObject.transform.position.x < 1.449f) {
						if (gameObject.transform.position.y > -0.12f) {
							if (gameObject.transform.position.y < 0.42f) {
								GameObject.Find ("Machine").GetComponent<Animator> ().SetBool ("Play_M", true);
								GameObject.Find ("Mix").GetComponent<Animator> ().SetBool ("Play_Mix", true);
								GameObject.Find ("Mix").GetComponent<SpriteRenderer> ().sortingOrder = 7;


								if (GameObject.Find ("Item")) {
									Destroy (GameObject.Find ("Item"));
								}


								// Leaving the area pauses Mix by setting speed to 0, so restoring
								// 1 resumes the animation where it stopped.
								if (GameObject.Find ("Mix").GetComponent<Animator> ().speed == 0) {
									GameObject.Find ("Mix").GetComponent<Animator> ().speed = 1f;
								}

								// Without the isPlaying check the sound would restart on every
								// drag frame.
								if (!GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().isPlaying) {
									GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Play ();
								}
							} else {
								// Each of the four else branches handles one failed bound with the
								// same pause; for example, Obj at (0.5, 0.5) passes both x tests,
								// fails y < 0.42 and lands here.
								GameObject.Find ("Machine").GetComponent<Animator> ().SetBool ("Play_M", false);				
								GameObject.Find ("Mix").GetComponent<Animator> ().speed = 0;
								GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Stop ();
							}
						} else {
							GameObject.Find ("Machine").GetComponent<Animator> ().SetBool ("Play_M", false);				
							GameObject.Find ("Mix").GetComponent<Animator> ().speed = 0;
							GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Stop ();
						}


					} else {
						GameObject.Find ("Machine").GetComponent<Animator> ().SetBool ("Play_M", false);				
						GameObject.Find ("Mix").GetComponent<Animator> ().speed = 0;
						GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Stop ();
					}
				} else {
					GameObject.Find ("Machine").GetComponent<Animator> ().SetBool ("Play_M", false);				
					GameObject.Find ("Mix").GetComponent<Animator> ().speed = 0;
					GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Stop ();
				}

			}



			// Bowl, Bowl2 and Bowl3 share the wider rectangle x (-2.62, 1.92), y (-1.23, 1.93),
			// start coroutines on Scene3 and leave Ind unchanged.
			if (gameObject.transform.name == "Bowl") {
				if (gameObject.transform.position.x > -2.62f) {
					if (gameObject.transform.position.x < 1.92f) {
						if (gameObject.transform.position.y > -1.23f) {
							if (gameObject.transform.position.y < 1.93f) {
								Destroy (gameObject.GetComponent<Drag> ());



								GameObject.Find ("Scene3").GetComponent<Scene3> ().StartCoroutine ("Move_Bowl");
							}
						}
					}
				}
			}


			if (gameObject.transform.name == "Bowl2") {
				if (gameObject.transform.position.x > -2.62f) {
					if (gameObject.transform.position.x < 1.92f) {
						if (gameObject.transform.position.y > -1.23f) {
							if (gameObject.transform.position.y < 1.93f) {
								Destroy (gameObject.GetComponent<Drag> ());



								GameObject.Find ("Scene3").GetComponent<Scene3> ().StartCoroutine ("Move_Bowl2");
							}
						}
					}
				}
			}

			if (gameObject.transform.name == "Bowl3") {
				if (gameObject.transform.position.x > -2.62f) {
					if (gameObject.transform.position.x < 1.92f) {
						if (gameObject.transform.position.y > -1.23f) {
							if (gameObject.transform.position.y < 1.93f) {
								Destroy (gameObject.GetComponent<Drag> ());



								GameObject.Find ("Scene3").GetComponent<Scene3> ().StartCoroutine ("Move_Bowl3");
							}
						}
					}
				}
			}
	}

	void OnMouseUp()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
		// Toppings stay where they are dropped; every other tag returns to the Old_Pos saved on
		// press, after the up event has seen the release position.
		if (gameObject.transform.tag == "Toppings") {
			
		} else {
			transform.position = GameManager.Instance.Old_Pos;
		}

		if (gameObject.transform.tag == "Baking") 
		{
			gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 3;
			GameObject.Find ("Ind").GetComponent<SpriteRenderer> ().sortingOrder = 0;
			GameObject.Find ("Up_S").GetComponent<AudioSource> ().Play ();
		}

		// This covers a release while Obj is still inside its area, where the drag checks left the
		// machine and mixer running.
		if (gameObject.transform.name == "Obj") 
		{
			GameObject.Find ("Machine").GetComponent<Animator> ().SetBool ("Play_M", false);
			GameObject.Find ("Mix").GetComponent<Animator> ().speed = 0;
			GameObject.Find ("Machine_S").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Stop ();
		}


		if (gameObject.transform.tag == "Items") 
		{
			GameObject.Find ("Drag_Up").GetComponent<AudioSource> ().Play ();
		}
	}
}
