// Stand-in for the TouchScript plug-in: a small working replacement written from this game's calls, not
// the plug-in. A tap is a touch that begins and ends on the object's collider, seen through the main camera.
using System;
using UnityEngine;

namespace TouchScript.Events
{
	public class GestureStateChangeEventArgs : EventArgs { }
}

namespace TouchScript.Gestures
{
	public class TapGesture : MonoBehaviour
	{
		public event EventHandler<TouchScript.Events.GestureStateChangeEventArgs> StateChanged;
		bool pressed;

		bool Under(Touch touch) =>
			Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out RaycastHit hit, Mathf.Infinity) && hit.collider.gameObject == gameObject;

		void Update()
		{
			foreach (var touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began) pressed = Under(touch);
				else if (touch.phase == TouchPhase.Ended && pressed)
				{
					pressed = false;
					if (Under(touch)) StateChanged?.Invoke(this, new TouchScript.Events.GestureStateChangeEventArgs());
				}
			}
		}
	}
}
