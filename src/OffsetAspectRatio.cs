/*
 * Shifts the object once by offsetX and offsetY at start when the main camera's aspect is 1.7 or
 * less (16:10 is, 16:9 is not), and sets moved.
 */
using UnityEngine;

public class OffsetAspectRatio : MonoBehaviour {

	public float offsetX;
	public float offsetY;
	public bool moved;
	
	// Use this for initialization
	void Start () {
	
		if(Camera.main != null)
		{
		if(Camera.main.aspect <= 1.7){
			transform.position = transform.position + new Vector3(offsetX, offsetY, 0);
			moved=true;
		}
		}
	}
}
