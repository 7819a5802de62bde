/*
 * Pins the object to a fraction of the screen by projecting through the camera on its
 * great-grandparent, while keeping the world z it had at Awake. Awake applies percent, and
 * SetPositionWP8 does the same placement with percentWP8.
 */
using UnityEngine;

public class OffsetControls : MonoBehaviour {

	public Vector3 percent;
	public Vector3 percentWP8;
	public float z;

	// Use this for initialization
	void Awake () 
	{

		// Saved before placement because the projection below replaces the whole position; z is
		// put back from this value.
		z = transform.position.z;

		SetPosition();

	}
	
	public void SetPosition()
	{


		// Example: percent (0.1, 0.9) on a 1280x720 screen gives the screen point (128, 648), and
		// localPosition.z is used as the depth from the camera.
		Vector3 new_pos = transform.parent.parent.parent.camera.ScreenToWorldPoint(new Vector3(Screen.width * percent.x,
                                                                                      Screen.height * percent.y, transform.localPosition.z));
		new_pos.z = this.z;

		// A 4:3 screen (1.33) gets the shift and 16:9 (1.78) does not; a positive local x moves
		// the object 15 units toward smaller x, otherwise toward larger x.
		if (transform.parent.parent.parent.camera.aspect<1.5f)
		{
			if(transform.localPosition.x>0){
				transform.position = new_pos - new Vector3(15,0,0);
			}
			else{
				transform.position = new_pos + new Vector3(15,0,0);
			}
			
			
		}
		else{
			transform.position = new_pos;
		}
	}

	public void SetPositionWP8()
	{
		
		
		Vector3 new_pos = transform.parent.parent.parent.camera.ScreenToWorldPoint(new Vector3(Screen.width * percentWP8.x,
		                                                                                       Screen.height * percentWP8.y, transform.localPosition.z));
		new_pos.z = this.z;
		
		if (transform.parent.parent.parent.camera.aspect<1.5f)
		{
			if(transform.localPosition.x>0){
				transform.position = new_pos - new Vector3(15,0,0);
			}
			else{
				transform.position = new_pos + new Vector3(15,0,0);
			}
			
			
		}
		else{
			transform.position = new_pos;
		}
	}
}
