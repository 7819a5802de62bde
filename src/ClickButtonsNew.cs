using UnityEngine;

public class ClickButtonsNew : MonoBehaviour
{
	public LayerMask maskLayer = 1;
    public Camera controlsCamera;
    private GameObject aux;

    private void Start()
    {
		Input.multiTouchEnabled = true;
        maskLayer <<= 30;
        controlsCamera = GameObject.Find("Camera HUD").GetComponent<Camera>();
    }


    void Update()
    {

        if (Input.touches.Length > 0)
        foreach (Touch touch in Input.touches)
        {
            aux = verifyCollision(touch);
            if (aux != null && touch.phase != TouchPhase.Ended)
            {
                aux.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
            }
            else if (aux != null && touch.phase == TouchPhase.Ended)
            {
                aux.SendMessage("UnClick", SendMessageOptions.DontRequireReceiver);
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
