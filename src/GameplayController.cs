using UnityEngine;

/// <summary>
/// The level's state that the characters read.
/// </summary>
public class GameplayController : MonoBehaviour
{
	public bool levelCleared;
	public bool isBossDeathAnimationStart;
	public bool IsGameTouchActive = true;
}
