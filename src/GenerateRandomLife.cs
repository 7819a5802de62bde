/*
 * Moves its object to a random entry of points, then removes only this component.
 */
using UnityEngine;

public class GenerateRandomLife : MonoBehaviour {

	public Vector3 [] points;

	void Start () {

		int randomPos = Random.Range(0, points.Length );
	
		transform.position = points[randomPos];

		Destroy(this);
	}
	
	void Update () {
	
	}
}
