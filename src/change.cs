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
		// touchCount stays above zero while a finger is held, so the size advances every frame
		// during a touch. A size outside 14–20 is never changed.
		if (Input.touchCount > 0 || Input.GetMouseButtonDown (0)) {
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
