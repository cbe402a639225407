/*
 * ImageBlinker that, when no sprites are assigned, loads every sprite under folderPath from
 * Resources.
 */
using Welrinor;
using UnityEngine;

public class ResourceImageBlinker : ImageBlinker
{
	public string folderPath;
	private bool isStarted = false;
	
	protected void Start()
	{
		isStarted = true;
		Initialize();

	}
	
	protected void OnEnable()
	{
		base.OnEnable();
	
		// Before Start has run, loading is left to Start; after that, each enable retries it.
		if ( isStarted )
		{
			Initialize();
		}
	}

	private void Initialize()
	{
		if (images == null || images.Length == 0)
		{
			images = Resources.LoadAll<Sprite>(folderPath);
		}
	}
	
	protected void OnDisable()
	{
		base.OnDisable();
	}
}
