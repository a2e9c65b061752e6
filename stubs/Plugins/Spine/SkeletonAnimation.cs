// Stand-in for Spine's SkeletonAnimation (spine-unity): the component that plays a skeleton's
// animations. It owns its Skeleton and AnimationState and advances the state each frame by game
// time times timeScale. Setting AnimationName plays that animation on track 0 (looping if `loop`);
// setting the name already playing changes nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public bool loop;
        public float timeScale = 1f;

        private Skeleton mSkeleton;
        private Spine.AnimationState mState;

        public Skeleton skeleton
        {
            get
            {
                if (mSkeleton == null) mSkeleton = new Skeleton();
                return mSkeleton;
            }
        }

        public Spine.AnimationState state
        {
            get
            {
                if (mState == null) mState = new Spine.AnimationState();
                return mState;
            }
        }

        public string AnimationName
        {
            get
            {
                TrackEntry entry = state.GetCurrent(0);
                return entry != null ? entry.AnimationName : null;
            }
            set
            {
                if (value == AnimationName) return;
                if (string.IsNullOrEmpty(value)) state.ClearTracks();
                else state.SetAnimation(0, value, loop);
            }
        }

        void Update()
        {
            state.Update(Time.deltaTime * timeScale);
        }
    }
}
