// Stand-in for the TouchScript plug-in: a small working replacement written from this game's calls, not
// the plug-in. A tap is a touch that begins and ends on the object's collider, seen through the main camera;
// StateChanged is raised at each state it passes: Possible when the touch begins on it, then Recognized, or
// Failed when the touch ends elsewhere.
using System;
using UnityEngine;

namespace TouchScript.Events
{
	public class GestureStateChangeEventArgs : EventArgs
	{
		public TouchScript.Gestures.Gesture.GestureState State { get; }
		public GestureStateChangeEventArgs(TouchScript.Gestures.Gesture.GestureState state) { State = state; }
	}
}

namespace TouchScript.Gestures
{
	public class Gesture : MonoBehaviour
	{
		public enum GestureState { Possible, Recognized, Failed }
	}

	public class TapGesture : Gesture
	{
		public event EventHandler<TouchScript.Events.GestureStateChangeEventArgs> StateChanged;
		bool pressed;

		bool Under(Touch touch) =>
			Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out RaycastHit hit, Mathf.Infinity) && hit.collider.gameObject == gameObject;

		void Change(GestureState state) => StateChanged?.Invoke(this, new TouchScript.Events.GestureStateChangeEventArgs(state));

		void Update()
		{
			foreach (var touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
					pressed = Under(touch);
					if (pressed) Change(GestureState.Possible);
				}
				else if (touch.phase == TouchPhase.Ended && pressed)
				{
					pressed = false;
					Change(Under(touch) ? GestureState.Recognized : GestureState.Failed);
				}
			}
		}
	}
}
