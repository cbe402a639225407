// Stand-in for the Spine runtime: skeleton data with its animations, and the animation state's tracks.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public string name { get; }
        public float Duration { get; }

        public Animation(string name, float duration)
        {
            this.name = name;
            Duration = duration;
        }
    }

    public class SkeletonData
    {
        public readonly List<Animation> Animations = new List<Animation>();

        public Animation FindAnimation(string animationName)
        {
            return Animations.Find(a => a.name == animationName);
        }
    }

    public class Skeleton
    {
        public SkeletonData Data { get; } = new SkeletonData();
    }

    public class TrackEntry
    {
        public Animation animation { get; internal set; }
        internal bool loop;
        internal float delay, time;
        internal int completions;
    }

    public class AnimationState
    {
        readonly SkeletonData data;
        readonly Dictionary<int, List<TrackEntry>> tracks = new Dictionary<int, List<TrackEntry>>();

        public float TimeScale = 1f;
        /// <summary>
        /// Only Complete is raised in this stub; Spine's AnimationState also raises Start,
        /// Interrupt, End, Dispose and Event.
        /// </summary>
        public event Action<TrackEntry> Complete;

        internal AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = NewEntry(animationName, loop, 0f);
            List<TrackEntry> track = Track(trackIndex);
            // Replaces the track outright, with no mixing, unlike Spine, which blends from the
            // current entry over the mix duration.
            track.Clear();
            track.Add(entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry entry = NewEntry(animationName, loop, delay);
            List<TrackEntry> track = Track(trackIndex);
            if (track.Count == 0) entry.time = -delay;
            else if (delay <= 0f) entry.delay += track[track.Count - 1].animation.Duration;
            track.Add(entry);
            return entry;
        }

        internal TrackEntry Current(int trackIndex)
        {
            List<TrackEntry> track = Track(trackIndex);
            return track.Count > 0 ? track[0] : null;
        }

        internal void Update(float delta)
        {
            foreach (List<TrackEntry> track in new List<List<TrackEntry>>(tracks.Values))
                UpdateTrack(track, delta * TimeScale);
        }

        void UpdateTrack(List<TrackEntry> track, float step)
        {
            while (track.Count > 0)
            {
                TrackEntry e = track[0];
                float d = e.animation.Duration;
                e.time += step;
                while (e.time >= 0f && e.time >= d * (e.completions + 1) && (e.loop || e.completions == 0))
                {
                    e.completions++;
                    Complete?.Invoke(e);
                    if (track.Count == 0 || track[0] != e) return;
                    if (d <= 0f) break;
                }
                if (track.Count < 2 || e.time < track[1].delay) return;
                step = Math.Min(step, e.time - track[1].delay);
                track.RemoveAt(0);
            }
        }

        TrackEntry NewEntry(string animationName, bool loop, float delay)
        {
            Animation animation = data.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, "animationName");
            return new TrackEntry { animation = animation, loop = loop, delay = delay };
        }

        List<TrackEntry> Track(int trackIndex)
        {
            if (!tracks.TryGetValue(trackIndex, out List<TrackEntry> track)) tracks[trackIndex] = track = new List<TrackEntry>();
            return track;
        }
    }
}
