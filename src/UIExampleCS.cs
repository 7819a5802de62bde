/*
 * Shows LeanTween on a UI button at start. Value tweens drive its position, a logged volume, this
 * object's height and the button's color through update callbacks, then chained move, rotate,
 * scale and rotate tweens run one second apart.
 */
using UnityEngine;

public class UIExampleCS : MonoBehaviour {

	public RectTransform button;

	// Use this for initialization
	void Start () {
		// Every tween below uses button, so setup stops after logging.
		if(button ==null){
			Debug.LogError("Button not assigned! Create a new button via Hierarchy->Create->UI->Button. Then assign it to the button variable");
			return;
		}
		
		// move a button used the setter onUpdate function:
		LeanTween.value( button.gameObject, button.anchoredPosition, new Vector2(200f,100f), 1f ).setOnUpdate( (Vector3 val)=>{
			// The Vector2 anchoredPosition converts to a Vector3 with z 0, and only x and y are
			// copied back, ending at (200, 100).
			button.anchoredPosition = new Vector2( val.x, val.y );
		});
		
		// Update Volume, etc with a float event:
		LeanTween.value( gameObject, 1f, 0.5f, 1f ).setOnUpdate( (float volume)=>{
			Debug.Log("volume:"+volume);
		});
		
		// The first four tweens start together and all end after one second; this one lifts the
		// object one unit in world y.
		LeanTween.value( gameObject, gameObject.transform.position, gameObject.transform.position + new Vector3(0f,1f,0f), 1f ).setOnUpdate( (Vector3 val)=>{
			gameObject.transform.position = val;
		});
		
		LeanTween.value( gameObject, Color.red, Color.green, 1f ).setOnUpdate( (Color val)=>{
			UnityEngine.UI.Image img = (UnityEngine.UI.Image)button.gameObject.GetComponent( typeof(UnityEngine.UI.Image));
			img.color = val;
		});
		
		// Or use the LeanTween "move" function that returns a recyclable reference to the LTDescr object
		// The LTDescr object contains additional "cosmetic" functions that can be chained like .setLoopPingPong() and .setEase
		// Move a button over 1 second with a .delay of 1 second:   
		LeanTween.move( button, new Vector3(200f, -100f, 0f), 1f ).setDelay(1f);
		// Timeline: the move runs from 1 to 2 s, this rotation from 2 to 3 s, the scale from 3 to
		// 4 s and the elastic rotation back from 4 to 5 s. The button ends at its first angle but
		// twice its size.
		LeanTween.rotateAround( button, Vector3.forward, 90f, 1f ).setDelay(2f);
		LeanTween.scale( button, button.localScale*2f, 1f ).setDelay(3f);
		LeanTween.rotateAround( button, Vector3.forward, -90f, 1f ).setDelay(4f).setEase(LeanTweenType.easeInOutElastic);
		
	}
}
