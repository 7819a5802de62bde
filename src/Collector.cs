/*
 * Keeps the first copy alive across level loads and forces a full garbage collection on every
 * frame whose count divides by frameFreq; any later copy destroys its own object in Awake.
 */
using UnityEngine;

public class Collector : MonoBehaviour
{
    public static bool created = false;

    public int frameFreq = 60;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Time.frameCount % frameFreq == 0)
        {
            System.GC.Collect();
        }

    }

    void Awake()
    {
        if (!created)
        {
            DontDestroyOnLoad(this);
            created = true;
        }
        else
        {
            Destroy(gameObject);
        }
	}
}
