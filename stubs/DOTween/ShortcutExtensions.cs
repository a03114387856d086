// Part of the stand-in for the DOTween tween library.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Shortcuts that make a tween of a Transform or a UI Graphic. Each takes its start value when
    /// it starts playing and moves linearly to the end value.
    /// </summary>
    public static class ShortcutExtensions
    {
        /// <summary>Moves localPosition to endValue.</summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return TweenManager.Add(new Tweener(target, duration,
                () => { from = target.localPosition; },
                f => { target.localPosition = Lerp(from, endValue, f); }));
        }

        /// <summary>Moves localPosition.x to endValue.</summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return TweenManager.Add(new Tweener(target, duration,
                () => { from = target.localPosition.x; },
                f =>
                {
                    Vector3 p = target.localPosition;
                    p.x = Lerp(from, endValue, f);
                    target.localPosition = p;
                }));
        }

        /// <summary>Moves localPosition.y to endValue.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0f;
            return TweenManager.Add(new Tweener(target, duration,
                () => { from = target.localPosition.y; },
                f =>
                {
                    Vector3 p = target.localPosition;
                    p.y = Lerp(from, endValue, f);
                    target.localPosition = p;
                }));
        }

        /// <summary>Scales localScale to endValue.</summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return TweenManager.Add(new Tweener(target, duration,
                () => { from = target.localScale; },
                f => { target.localScale = Lerp(from, endValue, f); }));
        }

        /// <summary>Scales localScale to (endValue, endValue, endValue).</summary>
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Turns localEulerAngles to endValue: Fast the shortest way round on each axis,
        /// FastBeyond360 straight from the start angles (taken in 0..360), so 0 to 360 is a full turn.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = Vector3.zero;
            Vector3 to = endValue;
            return TweenManager.Add(new Tweener(target, duration,
                () =>
                {
                    Vector3 start = target.localEulerAngles;
                    from = new Vector3(Wrap360(start.x), Wrap360(start.y), Wrap360(start.z));
                    if (mode == RotateMode.Fast)
                    {
                        to = new Vector3(from.x + Wrap180(endValue.x - from.x),
                            from.y + Wrap180(endValue.y - from.y),
                            from.z + Wrap180(endValue.z - from.z));
                    }
                },
                f => { target.localEulerAngles = f >= 1f ? endValue : Lerp(from, to, f); }));
        }

        /// <summary>
        /// Moves localPosition from where it is through each point of path in turn, at an even
        /// speed along straight segments (a CatmullRom path is followed as straight segments too).
        /// </summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            Vector3[] points = path == null ? new Vector3[0] : (Vector3[])path.Clone();
            Vector3[] way = null;
            float[] lengths = null;
            return TweenManager.Add(new Tweener(target, duration,
                () =>
                {
                    way = new Vector3[points.Length + 1];
                    way[0] = target.localPosition;
                    Array.Copy(points, 0, way, 1, points.Length);
                    lengths = new float[points.Length + 1];
                    for (int i = 1; i < way.Length; i++)
                    {
                        lengths[i] = lengths[i - 1] + Distance(way[i - 1], way[i]);
                    }
                },
                f => { target.localPosition = PointOnPath(way, lengths, f); }));
        }

        /// <summary>Fades the Graphic's color alpha to endValue.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = 0f;
            return TweenManager.Add(new Tweener(target, duration,
                () => { from = target.color.a; },
                f =>
                {
                    Color c = target.color;
                    c.a = Lerp(from, endValue, f);
                    target.color = c;
                }));
        }

        /// <summary>Kills every playing tween of target (not those inside a sequence), as Kill does.</summary>
        public static void DOKill(this Component target)
        {
            foreach (Tween t in TweenManager.Playing())
            {
                if (t is Tweener tweener && tweener.target == target)
                {
                    t.Kill();
                }
            }
        }

        private static Vector3 PointOnPath(Vector3[] way, float[] lengths, float f)
        {
            int last = way.Length - 1;
            float total = lengths[last];
            if (f >= 1f || total <= 0f)
            {
                return way[last];
            }
            float distance = total * f;
            for (int i = 1; i <= last; i++)
            {
                if (distance <= lengths[i])
                {
                    float segment = lengths[i] - lengths[i - 1];
                    float along = segment <= 0f ? 1f : (distance - lengths[i - 1]) / segment;
                    return Lerp(way[i - 1], way[i], along);
                }
            }
            return way[last];
        }

        private static float Distance(Vector3 a, Vector3 b)
        {
            float dx = b.x - a.x;
            float dy = b.y - a.y;
            float dz = b.z - a.z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>Linear interpolation that gives exactly b at f = 1.</summary>
        private static float Lerp(float a, float b, float f)
        {
            return f >= 1f ? b : a + (b - a) * f;
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float f)
        {
            return f >= 1f ? b : new Vector3(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.z, b.z, f));
        }

        private static float Wrap360(float angle)
        {
            angle %= 360f;
            return angle < 0f ? angle + 360f : angle;
        }

        private static float Wrap180(float angle)
        {
            angle = Wrap360(angle);
            return angle > 180f ? angle - 360f : angle;
        }
    }
}
