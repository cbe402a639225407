// Stand-in for the Spine runtime's Unity component that plays a skeleton's animations.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        AnimationState animationState;
        SkeletonAnimation stateOwner;

        public float timeScale = 1f;
        public Skeleton Skeleton { get; } = new Skeleton();

        public AnimationState state
        {
            get
            {
                if (!ReferenceEquals(stateOwner, this))
                {
                    animationState = new AnimationState(Skeleton.Data);
                    stateOwner = this;
                }
                return animationState;
            }
        }

        public AnimationState AnimationState { get { return state; } }

        /// <summary>
        /// Read-only here; in Spine's runtime, setting it also starts that animation on track 0.
        /// </summary>
        public string AnimationName
        {
            get
            {
                TrackEntry entry = state.Current(0);
                return entry == null ? null : entry.animation.name;
            }
        }

        void Update()
        {
            state.Update(Time.deltaTime * timeScale);
        }
    }
}
