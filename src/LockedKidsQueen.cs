/*
 * Moves a "Darkscreen" object and this object together: queenLocked puts both at x 0 and
 * removeScreen puts both at x 10000, with y at 2000 in both cases.
 */
using UnityEngine;


public class LockedKidsQueen : MonoBehaviour
{
	

	void queenLocked(){	
		
		GameObject.Find ("Darkscreen").transform.position = new Vector3 (0, 2000, -120);
		transform.position = new Vector3 (0, 2000, -130);
		
	}
	
	void removeScreen(){
		
		GameObject.Find ("Darkscreen").transform.position = new Vector3 (10000, 2000, -130);
		transform.position = new Vector3 (10000, 2000, -130);
		
	}
}
