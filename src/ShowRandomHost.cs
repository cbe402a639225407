/*
 * On each enable, deactivates every host, turns one random host back on and, if randomPositions is
 * set, jumps to a random position. With no hosts assigned, Awake uses all direct children.
 */
using UnityEngine;

using System.Collections.Generic;
using Welrinor;

public class ShowRandomHost : MonoBehaviour 
{
	public List<GameObject> hosts;
	public Vector3[] randomPositions;
	
	
	void Awake()
	{
		if (hosts == null || hosts.Count == 0)
		{
			if (hosts == null)
				hosts = new List<GameObject>();
			//Assume that all children are hosts.
			foreach (Transform child in transform)
			{
				hosts.Add(child.gameObject);
			}
		}
	}
	
	void OnEnable()
	{
		// Clearing first ensures only the newly picked host is active.
		OnDisable();
		
		WelrinorRandom.pickRandom(hosts).SetActive(true);
		if ( randomPositions != null && randomPositions.Length > 0)
			transform.localPosition = WelrinorRandom.pickRandom(randomPositions);
	
	}
	void OnDisable()
	{
		if (this == null || hosts == null)
			return;
		foreach (var go in hosts)
		{
			if (go != null)
				go.SetActive(false);
		}
	}
}
