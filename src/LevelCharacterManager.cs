using UnityEngine;

public class LevelCharacterManager : MonoBehaviour
{
	/// <summary>
	/// The attacking bird flies to [0], then on to [1].
	/// </summary>
	public Transform[] dragonPath;
}
