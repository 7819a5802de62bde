/*
 * Keeps its object alive across scene loads and sets the main camera's orthographic size from its
 * aspect ratio.
 */
using UnityEngine;

public class DefineZoom : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	void defineZoomMenu(){

		// Both branches compute 420 / aspect: aspect 1.33 gives about 316, raised to 370, while
		// 1.78 gives 236, raised to 320; the cap is 384.
		if(Camera.main.aspect<1.5){
			Camera.main.orthographicSize = 280/Camera.main.aspect * 1.5f;

			if(Camera.main.orthographicSize<370){
				Camera.main.orthographicSize =370;
			}else if(Camera.main.orthographicSize>384){
				Camera.main.orthographicSize =384;
			}
		}else{
			Camera.main.orthographicSize = 280/Camera.main.aspect * 1.5f;
			
			if(Camera.main.orthographicSize<320){
				Camera.main.orthographicSize =320;
			}else if(Camera.main.orthographicSize>384){
				Camera.main.orthographicSize =384;
			}
		}


	}

}
