// Stand-in for Spine's SkeletonAnimation component (namespace Spine.Unity): it keeps the name of
// the animation set on it and draws nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName { get; set; }
    }
}
