/*
 * Turns touches into Click and UnClick messages for objects on layer 30. Each frame Update casts a
 * ray from the HUD camera through every touch and messages the collider it hits: Click while the
 * touch lasts, UnClick in the frame the touch ends.
 */
using UnityEngine;

public class ClickButtonsNew : MonoBehaviour
{
	public LayerMask maskLayer = 1;
    public Camera controlsCamera;
    private GameObject touched;

    private void Start()
    {
		Input.multiTouchEnabled = true;
        // maskLayer starts at 1, so this one shift in Start leaves only bit 30 set.
        maskLayer <<= 30;
        controlsCamera = GameObject.Find("Camera HUD").GetComponent<Camera>();
    }


    void Update()
    {

        if (Input.touches.Length > 0)
        foreach (Touch touch in Input.touches)
        {
            touched = verifyCollision(touch);
            if (touched != null && touch.phase != TouchPhase.Ended)
            {
                touched.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
            }
            else if (touched != null && touch.phase == TouchPhase.Ended)
            {
                touched.SendMessage("UnClick", SendMessageOptions.DontRequireReceiver);
            }

        }
        
      

    }


    GameObject verifyCollision(Touch touch)
    {
        Ray ray = controlsCamera.ScreenPointToRay(touch.position);
        RaycastHit hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit, Mathf.Infinity, maskLayer.value))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

}
