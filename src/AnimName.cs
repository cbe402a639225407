/// <summary>
/// Names of the Spine animations of the birds and the enemies.
/// </summary>
public static class AnimName
{
	public static class BirdAnimation
	{
		public const string Flying = "Flying";
		/// <summary>
		/// Holds two idle names instead of one, and both are on the example bird skeleton.
		/// </summary>
		public static readonly string[] Idle = { "Idle", "Idle_2" };
		public const string Walk = "Walk";
	}

	public static class AttackingBirdAnimation
	{
		/// <summary>
		/// None of these Attack_ names is on the example bird skeleton, which has only the plain
		/// names.
		/// </summary>
		public const string Flying = "Attack_Flying";
		public const string Transition = "Attack_Transition";
		public const string Attack = "Attack";
	}

	/// <summary>
	/// These are instance fields, not constants, so each object can carry its own names. The three
	/// subclasses below add nothing and start with the same defaults.
	/// </summary>
	public class EnemyAnimationName
	{
		public string Idle = "Idle";
		public string Aim = "Aim";
		public string Continue = "Continue";
		public string BubbleMiss = "Bubble_Miss";
		public string BubbleHit = "Bubble_Hit";
		public string Happy = "Happy";
		public string Entry = "Entry";
		public string Hit = "Hit";
		public string Die = "Die";
	}

	public class BossAnimationName : EnemyAnimationName
	{
	}

	public class MiniBossAnimationName : EnemyAnimationName
	{
	}

	public class MinionAnimationName : EnemyAnimationName
	{
	}
}
