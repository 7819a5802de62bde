/*
 * On Awake, drops the object onto whatever collider lies straight below it, 19 units above the hit
 * point; if nothing is hit, it stays where it is.
 */
using UnityEngine;

public class PointRespawn : MonoBehaviour
{
    public Vector3 vet;
    void Awake()

    {
        vet = new Vector3(0, 19, 0);

        RaycastHit hit = new RaycastHit();
        Ray ray = new Ray(transform.position, new Vector3(0, -1, 0));
        Physics.Raycast(ray, out hit, Mathf.Infinity);
        if (hit.collider != null && hit.collider.gameObject != null)
        {
            transform.position = hit.point + vet;
        }
    }
}
