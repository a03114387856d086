// Part of the stand-in for the DOTween tween library.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Keeps the tweens that play on their own and the hidden behaviour that advances them once a
    /// frame. A tween added during a frame's update is first advanced on the next update.
    /// </summary>
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent runner;

        /// <summary>Registers a new tween, creating the hidden behaviour if there is none (or it was destroyed).</summary>
        internal static T Add<T>(T t) where T : Tween
        {
            EnsureRunner();
            tweens.Add(t);
            return t;
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        /// <summary>The tweens that play on their own (not those inside a sequence).</summary>
        internal static List<Tween> Playing()
        {
            return new List<Tween>(tweens);
        }

        /// <summary>Advances every playing tween by time; called from the hidden behaviour's Update.</summary>
        internal static void Update(DOTweenComponent from, float time)
        {
            if (!ReferenceEquals(from, runner))
            {
                return;
            }
            foreach (Tween t in new List<Tween>(tweens))
            {
                if (t.isKilled || t.sequence != null)
                {
                    tweens.Remove(t);
                    continue;
                }
                if (t.isPaused)
                {
                    continue;
                }
                if (t.TargetDestroyed())
                {
                    t.isKilled = true;
                    tweens.Remove(t);
                    continue;
                }
                float left;
                try
                {
                    left = t.Advance(time);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    t.isKilled = true;
                    tweens.Remove(t);
                    continue;
                }
                if (t.isKilled)
                {
                    tweens.Remove(t);
                }
                else if (left >= 0f)
                {
                    t.isKilled = true;
                    tweens.Remove(t);
                    t.FireComplete();
                }
            }
        }

        /// <summary>Drops every tween; called when the hidden behaviour is destroyed.</summary>
        internal static void Destroyed(DOTweenComponent from)
        {
            if (!ReferenceEquals(from, runner))
            {
                return;
            }
            runner = null;
            tweens.Clear();
        }

        private static void EnsureRunner()
        {
            if (runner != null)
            {
                return;
            }
            // The old behaviour (if any) was destroyed, e.g. by an engine reset: start clean.
            tweens.Clear();
            GameObject go = new GameObject("[DOTween]");
            runner = go.AddComponent<DOTweenComponent>();
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
    }
}
