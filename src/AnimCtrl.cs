using Spine.Unity;

public static class AnimCtrl
{
	/// <summary>
	/// True when the skeleton has an animation of that name.
	/// </summary>
	public static bool IsValidAnimation(SkeletonAnimation skeletonAnimation, string animName)
	{
		return skeletonAnimation != null && skeletonAnimation.Skeleton.Data.FindAnimation(animName) != null;
	}
}
