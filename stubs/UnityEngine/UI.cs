// A plain stand-in for the Unity engine's UI (headless): a button clicked through its object's
// collider, and an image.
using System;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		/// <summary>A press and release over the object's collider.</summary>
		void OnMouseUpAsButton ()
		{
			if (enabled && interactable)
				onClick.Invoke ();
		}

		public class ButtonClickedEvent
		{
			Action calls;

			public void AddListener (Action call) => calls += call;
			public void Invoke () => calls?.Invoke ();
		}
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}
