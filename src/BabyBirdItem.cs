using UnityEngine;

/// <summary>
/// Sits on a rescued bird's Spine object and tells its controller how it flies.
/// </summary>
public class BabyBirdItem : MonoBehaviour
{
	public FaceDirection faceFlyDirection;
	public bool flyAwayBird;
}

public enum FaceDirection
{
	Left,
	Right
}

public enum BabyBirdType
{
	Landing_Bird,
	Fly_Away_Bird,
	Attacking_Bird
}

public enum EnemyTheme
{
	Boss,
	MiniBoss,
	Minion_First,
	Minion_Second,
	Minion_Third
}
