using UnityEngine;

/** NOTE: LeanTween needed here for time management inside the GUI
 */
public class GUISimpleCS : MonoBehaviour {
	
	private LTRect bRect = new LTRect(0f, 0f, 100f, 50f); // Creates a new LTRect

	private void OnGUI() {
		if(GUI.Button(bRect.rect, "Scale")) {
			// The target is 1.3 times the current size, so clicks compound: 100x50 becomes 130x65,
			// then 169x84.5.
			LeanTween.scale(bRect, new Vector2(bRect.rect.width, bRect.rect.height)*1.3f, 0.25f); // Uses the bRect and also tweens the "rect" property in bRect
		}
	}
}
