/*
 * Keeps the host GameObject alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

}
