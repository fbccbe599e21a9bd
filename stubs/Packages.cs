// Stand-in of the Cinemachine and Spine packages (not the real ones): the members the scripts use.
using System;
using System.Collections.Generic;

namespace Cinemachine
{
    public class CinemachineDollyCart : UnityEngine.Behaviour { }
}

namespace Spine
{
    public class TrackEntry
    {
        public string animationName;
        public bool loop;
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        /// <summary>Replaces what plays on the track.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Console.WriteLine("animation: " + animationName + (loop ? " (loop)" : ""));
            return tracks[trackIndex] = new TrackEntry { animationName = animationName, loop = loop };
        }

        public TrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out TrackEntry e) ? e : null;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.Behaviour
    {
        public Spine.AnimationState AnimationState = new Spine.AnimationState();
    }
}
