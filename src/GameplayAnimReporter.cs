using System.Collections.Generic;
using Welrinor;
using UnityEngine;

/// <summary>
/// Hands bird landings and special moments on to every character that was added.
/// </summary>
public class GameplayAnimReporter : MonoBehaviour
{
	private readonly List<IGameplayAnim> listeners = new List<IGameplayAnim>();

	public void Add(IGameplayAnim listener)
	{
		if (!listeners.Contains(listener))
			listeners.Add(listener);
	}

	/// <summary>
	/// The landing is the final one once the level is cleared.
	/// </summary>
	public void BirdLanded()
	{
		bool final = WelrinorSingletonScene<GameplayController>.Instance.levelCleared;
		foreach (IGameplayAnim listener in Alive())
			listener.BirdLanded(final);
	}

	public void SpecialAnim(SpecialState specialState)
	{
		foreach (IGameplayAnim listener in Alive())
			listener.Special(specialState);
	}

	private List<IGameplayAnim> Alive()
	{
		listeners.RemoveAll(l => l is Object o && o == null);
		return new List<IGameplayAnim>(listeners);
	}
}
