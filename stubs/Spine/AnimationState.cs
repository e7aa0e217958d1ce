// Stand-in for the Spine runtime's animation state (Spine.Animation, Spine.TrackEntry,
// Spine.AnimationState, Spine >= 3.5 event API); Spine itself and the skeleton data are absent.
// Every animation lasts a fixed second: Complete fires when it has played through (each second for
// a looping entry), then End for a non-looping entry, which leaves its track empty.
using System.Collections.Generic;

namespace Spine
{
    /// <summary>A named animation of a skeleton.</summary>
    public class Animation
    {
        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }

        /// <summary>Length in seconds.</summary>
        public float Duration { get; set; }
    }

    /// <summary>An animation playing on a track of an AnimationState.</summary>
    public class TrackEntry
    {
        internal float nextComplete;

        public Animation Animation { get; internal set; }

        public bool Loop { get; set; }

        /// <summary>Seconds this entry has played.</summary>
        public float TrackTime { get; set; }
    }

    /// <summary>Plays animations on tracks and tells when they complete and end.</summary>
    public class AnimationState
    {
        /// <summary>Length of every animation: the skeleton data holding the real lengths is absent.</summary>
        public const float AnimationDuration = 1f;

        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;

        private readonly List<TrackEntry> tracks = new List<TrackEntry>();

        /// <summary>Plays the animation on the track at once; the entry it replaces ends.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry();
            entry.Animation = new Animation(animationName, AnimationDuration);
            entry.Loop = loop;
            entry.nextComplete = AnimationDuration;

            while (tracks.Count <= trackIndex)
            {
                tracks.Add(null);
            }
            TrackEntry old = tracks[trackIndex];
            tracks[trackIndex] = entry;
            if (old != null && End != null)
            {
                End(old);
            }
            return entry;
        }

        /// <summary>The entry playing on the track, or null.</summary>
        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        /// <summary>Empties the track; its entry ends.</summary>
        public void ClearTrack(int trackIndex)
        {
            TrackEntry old = GetCurrent(trackIndex);
            if (old == null)
            {
                return;
            }
            tracks[trackIndex] = null;
            if (End != null)
            {
                End(old);
            }
        }

        /// <summary>Advances every track by delta seconds and fires the events that fall due.</summary>
        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                if (entry == null)
                {
                    continue;
                }
                entry.TrackTime += delta;
                // A handler may set another animation on this track; then the old entry stops here.
                while (tracks[i] == entry && entry.TrackTime >= entry.nextComplete)
                {
                    entry.nextComplete += entry.Animation.Duration;
                    if (Complete != null)
                    {
                        Complete(entry);
                    }
                    if (!entry.Loop)
                    {
                        if (tracks[i] == entry)
                        {
                            ClearTrack(i);
                        }
                        break;
                    }
                }
            }
        }
    }
}
