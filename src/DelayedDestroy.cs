using UnityEngine;

public class DelayedDestroy : MonoBehaviour
{
    float time_delay;
	public float delay_seconds = 2.0f;

	// Use this for initialization
	void Start ()
	{
        time_delay = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
        // The test is strictly greater, so with 2 s the object goes on the first frame past two
        // seconds.
        if(Time.time - time_delay>delay_seconds)
            Destroy(gameObject);
	}
}
