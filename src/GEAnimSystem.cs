/*
 * Animation system subclass whose only added behavior stops its coroutines when disabled.
 */
using UnityEngine;

public class GEAnimSystem : GUIAnimSystem
{
    public GEAnimSystem() {}

	void Start ()
	{
		
	}

	void Update ()
	{
		
	}

	void OnDisable ()
	{
		StopAllCoroutines ();
	}
}
