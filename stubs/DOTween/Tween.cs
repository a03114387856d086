// Part of the stand-in for the DOTween tween library.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A tween or a sequence of tweens, advanced in game time by the hidden DOTween behaviour (or,
    /// when appended to a sequence, by that sequence). A tween takes its start values on its first
    /// update, plays its loops one after another and calls OnComplete once after the last one.
    /// </summary>
    public abstract class Tween
    {
        /// <summary>A loop counts as done when its elapsed time is this close to its duration.</summary>
        internal const float Epsilon = 1e-4f;

        internal object id;
        internal int loops = 1;
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        internal bool isPaused;
        internal bool isKilled;
        internal bool isStarted;
        internal int completedLoops;
        internal Sequence sequence;

        internal Tween()
        {
        }

        /// <summary>Loops to play: at least one; -1 (forever) counts as one inside a sequence.</summary>
        internal int EffectiveLoops
        {
            get
            {
                if (loops < 0)
                {
                    return sequence != null ? 1 : -1;
                }
                return Math.Max(1, loops);
            }
        }

        /// <summary>Takes the start values (called once, on the first update).</summary>
        internal abstract void Begin();

        /// <summary>
        /// Advances the current loop by time. Returns the time left over once the loop reached its
        /// end (its end values set), or -1 while it is still running.
        /// </summary>
        internal abstract float PlayLoop(float time);

        /// <summary>Goes back to the start of a loop (the start values stay the ones first taken).</summary>
        internal abstract void Rewind();

        /// <summary>Jumps to the end values (and, for a sequence, completes the tweens not yet done).</summary>
        internal abstract void JumpToEnd();

        /// <summary>True when an object this tween animates has been destroyed.</summary>
        internal abstract bool TargetDestroyed();

        /// <summary>
        /// Advances by time through as many loops as it covers. Returns the time left over once the
        /// last loop has ended, or -1 while the tween is still running (or was killed meanwhile).
        /// </summary>
        internal float Advance(float time)
        {
            if (!isStarted)
            {
                isStarted = true;
                Begin();
            }
            while (true)
            {
                float left = PlayLoop(time);
                if (left < 0f || isKilled)
                {
                    return -1f;
                }
                completedLoops++;
                int total = EffectiveLoops;
                if (total >= 0 && completedLoops >= total)
                {
                    return left;
                }
                Rewind();
                if (total < 0 && left >= time)
                {
                    // An endless loop that takes no time: one loop per update, not a hang.
                    return -1f;
                }
                time = left;
            }
        }

        /// <summary>Puts the tween back to before its first loop, keeping the start values taken.</summary>
        internal void Restart()
        {
            completedLoops = 0;
            Rewind();
        }

        /// <summary>Calls OnComplete; an exception in it is printed and goes no further.</summary>
        internal void FireComplete()
        {
            if (onComplete == null)
            {
                return;
            }
            try
            {
                onComplete();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
