/*
 * Blocks game touch input while enabled by clearing IsGameTouchActive every frame, overriding any
 * other setter, and restores it on disable.
 */
using Welrinor;
using UnityEngine;

public class DisableGameTouch : MonoBehaviour
{
	private GameplayController gamePlayController => WelrinorSingletonScene<GameplayController>.Instance;

	private void Update()
	{
		gamePlayController.IsGameTouchActive = false;
	}

	private void OnDisable()
	{
		gamePlayController.IsGameTouchActive = true;
	}
}
