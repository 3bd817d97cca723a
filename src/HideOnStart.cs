/*
 * On Start, sets to 0 the Y rotation of the object that GameObject.Find returns for this object's
 * own name.
 */
using UnityEngine;

public class HideOnStart : MonoBehaviour
{
    void Hide(string name)
    {
        Vector3 temp = GameObject.Find(name).transform.eulerAngles;
        temp.y = 0;
        GameObject.Find(name).transform.eulerAngles = temp;
    }

	void Start ()
	{
		Hide (name);
	}

	void Update ()
	{
	}
}
