// Stand-in for Spine's AnimationState and TrackEntry (spine-csharp): the animations playing on a
// skeleton's tracks, advanced in game time by SkeletonAnimation. No skeleton data is shipped, so
// every animation lasts TrackEntry.DefaultDuration. Complete is raised each time an animation
// reaches its end: once for a non-looping one, at every loop for a looping one. An animation queued
// with AddAnimation starts `delay` seconds after the one before it started, or when it ends if
// delay <= 0.
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        public const float DefaultDuration = 1f;

        public string AnimationName;
        public bool Loop;
        public float Delay;
        public float Time;
        public int LoopCount;
        public TrackEntry Next;
    }

    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public event CompleteDelegate Complete;

        private readonly SortedDictionary<int, TrackEntry> tracks = new SortedDictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry { AnimationName = animationName, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last;
            if (!tracks.TryGetValue(trackIndex, out last))
            {
                TrackEntry first = SetAnimation(trackIndex, animationName, loop);
                first.Delay = delay > 0f ? delay : 0f;
                return first;
            }
            while (last.Next != null) last = last.Next;
            TrackEntry entry = new TrackEntry { AnimationName = animationName, Loop = loop };
            entry.Delay = delay > 0f ? delay : delay + TrackEntry.DefaultDuration;
            last.Next = entry;
            return entry;
        }

        public void ClearTracks()
        {
            tracks.Clear();
        }

        /// <summary>
        /// The animation now playing on the track, or null.
        /// </summary>
        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        /// <summary>
        /// Advances every track by delta seconds. Handlers of Complete may change the tracks.
        /// </summary>
        public void Update(float delta)
        {
            foreach (int trackIndex in new List<int>(tracks.Keys))
            {
                TrackEntry entry = GetCurrent(trackIndex);
                if (entry == null) continue;

                float step = delta;
                if (entry.Delay > 0f)
                {
                    entry.Delay -= step;
                    if (entry.Delay > 0f) continue;
                    step = -entry.Delay;
                    entry.Delay = 0f;
                }

                float before = entry.Time;
                entry.Time += step;
                if (entry.Loop)
                {
                    while (entry.Time >= (entry.LoopCount + 1) * TrackEntry.DefaultDuration && GetCurrent(trackIndex) == entry)
                    {
                        entry.LoopCount++;
                        if (Complete != null) Complete(this, trackIndex, entry.LoopCount);
                    }
                }
                else if (before < TrackEntry.DefaultDuration && entry.Time >= TrackEntry.DefaultDuration)
                {
                    entry.LoopCount = 1;
                    if (Complete != null) Complete(this, trackIndex, entry.LoopCount);
                }

                // The queued animation takes over once its delay, counted from this one's start,
                // has passed.
                if (GetCurrent(trackIndex) == entry && entry.Next != null && entry.Time >= entry.Next.Delay)
                {
                    TrackEntry next = entry.Next;
                    next.Time = entry.Time - next.Delay;
                    next.Delay = 0f;
                    tracks[trackIndex] = next;
                }
            }
        }
    }
}
