/*
 * Builds a spline through the five trans positions in OnEnable, which runs before Start, then
 * loops Avatar1 along it every 6.5 seconds facing its path.
 */
using UnityEngine;

public class PathSplines : MonoBehaviour {
		
	public Transform[] trans;
	private LTSpline cr;
	private GameObject avatar1;
	private float iter;

	

	void OnEnable () {
		cr = new LTSpline( new Vector3[]{
			trans[0].position,
			trans[1].position,
			trans[2].position,
			trans[3].position,
			trans[4].position
		});

	}

	void Start(){
			avatar1 = GameObject.Find ("Avatar1");
			LeanTween.moveSpline( 
			     avatar1, 
			     cr.pts, 
			     6.5f ).setOrientToPath(true).setRepeat(-1); 
	}

	void Update(){
		iter += Time.deltaTime * 0.07f;
		if(iter > 1f) iter = 0f;
	}

	private void OnDrawGizmos() {
				
		// Rebuilds from current transforms so the red gizmo follows moved points.
		if(cr!=null){
				OnEnable ();
		}

		// Visualize the spline
		Gizmos.color = Color.red;
		if(cr!=null){
			cr.gizmoDraw();
		}
	}
}
