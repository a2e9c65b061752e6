// Stand-in for Spine's Skeleton (spine-csharp): the posed skeleton of a SkeletonAnimation. It keeps
// its tint alpha (A) and horizontal flip; no skeleton data (bones, slots) is shipped.
namespace Spine
{
    public class Skeleton
    {
        public float A = 1f;
        public bool FlipX;

        /// <summary>
        /// Puts bones and slots back to their setup pose. Without skeleton data there are none, so
        /// only the tint and flip, which are not part of the pose, remain.
        /// </summary>
        public void SetToSetupPose()
        {
        }
    }
}
