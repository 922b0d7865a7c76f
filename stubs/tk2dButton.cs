// A small working replacement for 2D Toolkit's tk2dButton, written from its callers: a click on
// its object's collider sends messageName to targetObject, while the button is enabled.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	void OnMouseUpAsButton ()
	{
		if (enabled && targetObject)
			targetObject.SendMessage (messageName);
	}
}
