// Part of the stand-in for the DOTween tween library.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// A tween of one value of one target, made by the shortcut extensions. The shortcut gives it
    /// how to take the start value and how to set the value at a fraction of the way (1 = the
    /// exact end value).
    /// </summary>
    public class Tweener : Tween
    {
        internal readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Action takeStart;
        private readonly Action<float> apply;
        private float elapsed;

        internal Tweener(UnityEngine.Object target, float duration, Action takeStart, Action<float> apply)
        {
            this.target = target;
            this.duration = Math.Max(0f, duration);
            this.takeStart = takeStart;
            this.apply = apply;
        }

        internal override void Begin()
        {
            takeStart();
        }

        internal override float PlayLoop(float time)
        {
            elapsed += time;
            if (elapsed >= duration - Epsilon)
            {
                float left = Math.Max(0f, elapsed - duration);
                elapsed = duration;
                apply(1f);
                return left;
            }
            apply(elapsed / duration);
            return -1f;
        }

        internal override void Rewind()
        {
            elapsed = 0f;
        }

        internal override void JumpToEnd()
        {
            if (!isStarted)
            {
                isStarted = true;
                Begin();
            }
            elapsed = duration;
            apply(1f);
        }

        internal override bool TargetDestroyed()
        {
            return target == null;
        }
    }
}
