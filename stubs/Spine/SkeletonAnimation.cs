// Stand-in for spine-unity's components (Spine.Unity.SkeletonDataAsset, SkeletonRenderer,
// SkeletonAnimation); spine-unity and the skeleton art are absent. Nothing is drawn; the animation
// state runs in game time (see Spine.AnimationState).
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>Skeleton data (atlas, json) of one character: art the project does not have.</summary>
    public class SkeletonDataAsset : Object
    {
        /// <summary>Drops the loaded skeleton data so it is read again.</summary>
        public void Clear() { }
    }

    /// <summary>Holds the skeleton of a SkeletonDataAsset.</summary>
    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;

        public SkeletonDataAsset SkeletonDataAsset { get { return skeletonDataAsset; } }

        /// <summary>True once Initialize has run.</summary>
        [System.NonSerialized] public bool valid;

        public virtual void Awake()
        {
            Initialize(false);
        }

        /// <summary>Sets up the skeleton; when already set up, only overwrite starts it afresh.</summary>
        public virtual void Initialize(bool overwrite)
        {
            if (valid && !overwrite)
            {
                return;
            }
            valid = true;
        }
    }

    /// <summary>A skeleton that plays animations through its AnimationState.</summary>
    public class SkeletonAnimation : SkeletonRenderer
    {
        public AnimationState state;

        /// <summary>The state, set up first if Awake has not run yet (as spine-unity does).</summary>
        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        public float timeScale = 1f;

        /// <summary>The animation on track 0.</summary>
        public string AnimationName
        {
            get
            {
                if (!valid)
                {
                    return null;
                }
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.Animation.Name;
            }
        }

        /// <summary>A new AnimationState (handlers of the old one are dropped).</summary>
        public override void Initialize(bool overwrite)
        {
            if (valid && !overwrite)
            {
                return;
            }
            base.Initialize(overwrite);
            state = new AnimationState();
        }

        public virtual void Update()
        {
            if (!valid)
            {
                return;
            }
            state.Update(Time.deltaTime * timeScale);
        }
    }
}
