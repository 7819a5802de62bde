/*
 * Shrinks the object uniformly each frame while spinning it about a random axis, and destroys it
 * once its scale would reach zero.
 */
using UnityEngine;

public class Advanced_BackgroundCube : MonoBehaviour
{
    public float DecaySpeed = 1f;
    public float RotationSpeed = 1f;

    private float startScale;
    private Vector3 axis;

    void Start()
    {
        startScale = transform.localScale.x;
        // The int overload of Random.Range excludes its maximum, so each Euler angle falls between
        // 0 and 358 degrees.
        axis = Quaternion.Euler(Random.Range(0, 359), Random.Range(0, 359), Random.Range(0, 359)) * Vector3.forward;
    }

    void Update()
    {
        // Shrinks by DecaySpeed times the starting x scale per second, so DecaySpeed 0.5 empties a
        // cube of any size in 2 seconds.
        float newScale = transform.localScale.x - (DecaySpeed * Time.deltaTime * startScale);
        if (newScale <= 0)
        {
            Destroy(gameObject);
            return;
        }

        transform.localScale = Vector3.one * newScale;
        transform.Rotate(axis, RotationSpeed * 360f * Time.deltaTime);
    }
}
