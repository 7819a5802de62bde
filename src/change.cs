using UnityEngine;

public class change: MonoBehaviour
{
	public TextMesh text;
	void Start ()
	{
		text = GetComponent<TextMesh> ();
		// Starting at 20 means the first tap wraps the size to 14.
		text.fontSize = 20;
	}

	void Update ()
	{
		// Only the frame a touch begins counts, so a held finger steps the size once. A size outside
		// 14–20 is never changed.
		if ((Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began) || Input.GetMouseButtonDown (0)) {
			switch (text.fontSize) {
				case 14:
					text.fontSize = 16;
					break;
				case 16:
					text.fontSize = 18;
					break;
				case 18:
					text.fontSize = 20;
					break;
				case 20:
					text.fontSize = 14;
					break;
			}
		}
	
	}
}
