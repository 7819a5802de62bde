using UnityEngine;

public class GeneralCameraShake : MonoBehaviour {
	
	private LTDescr tween1;
	private LTDescr tween2;

	void Start() {
		// Perform a rotation of 3 degrees around X with the easeType set to "easeShake", clamped looping that repeats endlessly
		tween2 = LeanTween.rotateAroundLocal(gameObject, Vector3.right, 3f, 0.25f).setEase(LeanTweenType.easeShake).setLoopClamp().setRepeat(-1).setDelay(0.05f);

		// turn off the shaking and coming back to a stationary position after 3 sec
		LeanTween.delayedCall(gameObject, 3f, stopShake);
	}

	private void stopShake(){
		// As val eases from 1 to 4 over 2 s, each shake lasts val*0.25 s and its target shrinks by
		// 1/val. At val 2 that is 0.5 s and half the target.
		LeanTween.value( gameObject, 1f, 4f, 2.0f).setOnUpdate( (float val)=>{
			tween2.setTime( val * 0.25f );
			tween2.setTo(Vector3.right  * (1f/val));
		} ).setEase(LeanTweenType.easeInSine).setOnComplete(()=>{
			tween2.setRepeat(1); // this will only allow the shake to complete normally by rotating back to the starting position and then finish the repeat loop
			Debug.Log("finished");
		});
	}


}
