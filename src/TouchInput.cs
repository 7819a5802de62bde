/*
 * Turns touches into Click and UnClick messages for objects hit by rays from controlsCamera on the
 * touchInputMask layers. Each frame, last frame's held objects move to touchesOld, the current
 * list is rebuilt from touch phases, objects no longer held get UnClick, and every held object
 * gets Click again, so Click repeats each frame while pressed. The snapshot has to come first,
 * because releases are found by comparing against it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchInput : MonoBehaviour
{
    public LayerMask touchInputMask;
    /// <summary>
    /// Objects held this frame; each appears once, however many fingers rest on it.
    /// </summary>
    public List<GameObject> touchList = new List<GameObject>();
    public GameObject[] touchesOld;
    public Camera controlsCamera;
    void Start()
    {
        // Turns off the GUI layout pass for this behaviour.
        useGUILayout = false;

    }
    void startArrays()
    {
        // Copies before clearing so that last frame's holds are still there for UnClickOldObjects.
        touchesOld = new GameObject[touchList.Count];
        touchList.CopyTo(touchesOld);
        touchList.Clear();

    }

    void Update()
    {

        startArrays();
        getTouch();
        UnClickOldObjects();
        ClickObjects();

    }

    private void UnClickOldObjects()
    {
        foreach (GameObject go in touchesOld)
        {

            // Entries already nulled by touchSmaller or RemoveClickArray are skipped, so no object
            // is released twice in a frame.
            if (!touchList.Contains(go) && go != null)
            {
                go.SendMessage("UnClick", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    private void ClickObjects()
    {
        foreach (GameObject go in touchList)
        {
            go.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
        }
    }

    void getTouch()
    {
    
       if (Input.touchCount > 0)
       {
           touchGreater();

       }
       else
       {
           // With no touches, everything held last frame is released at once and its slot is
           // cleared.
           touchSmaller();
       }

    }

    void touchSmaller()
    {
        if (touchesOld != null)
        {
            for (int i = 0; i < touchesOld.Length; i++)
            {
                if (touchesOld[i] != null)
                {
                    touchesOld[i].SendMessage("UnClick", SendMessageOptions.DontRequireReceiver);
                    touchesOld[i] = null;
                }
                
            }
        }

    }

    void touchGreater()
    {
        // Only the nearest hit for each touch counts, so an object behind another one receives
        // nothing.
        for (int i = 0; i < Input.touches.Length; i++)
        {
            Ray ray = controlsCamera.ScreenPointToRay(Input.touches[i].position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, touchInputMask))
            {
                clickGameObject(i, hit);
            }
        }
    }

    void clickGameObject(int i, RaycastHit hit)
    {

        GameObject go = hit.collider.gameObject;

        if (go != null)
        {

            // Began, Moved and Stationary all hold the object, while Ended and Canceled release it
            // at once.
            if (Input.touches[i].phase == TouchPhase.Stationary || Input.touches[i].phase == TouchPhase.Moved)
            {
                AddClickArray(go);
            }
            else if (Input.touches[i].phase == TouchPhase.Began)
            {

                AddClickArray(go);
            }
            else if (Input.touches[i].phase == TouchPhase.Ended)
            {
                // Example: a finger lifting over a button gets UnClick here and is left out of
                // touchList, so ClickObjects skips it this frame.
                RemoveClickArray(go);

            }
            else if (Input.touches[i].phase == TouchPhase.Canceled)
            {

                RemoveClickArray(go);

            }



        }


    }

    void AddClickArray(GameObject recipient)
    {

        if (!touchList.Contains(recipient))
        {
            touchList.Add(recipient);

        }

    }

    void RemoveClickArray(GameObject recipient)
    {
        if (touchList.Contains(recipient))
        {
            touchList.Remove(recipient);
        }
        recipient.SendMessage("UnClick", SendMessageOptions.DontRequireReceiver);
        // Released here, so UnClickOldObjects does not release it again.
        int old = System.Array.IndexOf(touchesOld, recipient);
        if (old >= 0) touchesOld[old] = null;

    }

    void RemoveAll()
    {
        // Drops the current holds without sending UnClick to them.
        touchList.Clear();
    }
}
