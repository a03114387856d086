// Part of the stand-in for the DOTween tween library.
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens played one after another. An appended tween no longer plays on its own: the sequence
    /// starts it when it reaches it (it takes its start values then), plays all its loops, calls
    /// its OnComplete and goes on to the next. A loop of the sequence plays the whole chain again.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private int index;

        internal Sequence()
        {
        }

        /// <summary>Adds a tween at the end of the sequence.</summary>
        public Sequence Append(Tween t)
        {
            if (t == null || t.isKilled || t.sequence != null || t == this)
            {
                return this;
            }
            t.sequence = this;
            t.isStarted = false;
            t.isPaused = false;
            t.Restart();
            TweenManager.Remove(t);
            tweens.Add(t);
            return this;
        }

        internal override void Begin()
        {
        }

        internal override float PlayLoop(float time)
        {
            while (index < tweens.Count)
            {
                Tween t = tweens[index];
                if (t.isKilled)
                {
                    index++;
                    continue;
                }
                if (t.TargetDestroyed())
                {
                    // Its target went away while the sequence was running: drop the whole sequence.
                    isKilled = true;
                    return -1f;
                }
                float left = t.Advance(time);
                if (left < 0f || isKilled)
                {
                    return -1f;
                }
                index++;
                t.FireComplete();
                if (isKilled)
                {
                    return -1f;
                }
                time = left;
            }
            return time;
        }

        internal override void Rewind()
        {
            index = 0;
            foreach (Tween t in tweens)
            {
                t.Restart();
            }
        }

        internal override void JumpToEnd()
        {
            while (index < tweens.Count)
            {
                Tween t = tweens[index];
                index++;
                if (t.isKilled || t.TargetDestroyed())
                {
                    continue;
                }
                t.JumpToEnd();
                t.FireComplete();
            }
        }

        internal override bool TargetDestroyed()
        {
            foreach (Tween t in tweens)
            {
                if (!t.isKilled && t.TargetDestroyed())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
