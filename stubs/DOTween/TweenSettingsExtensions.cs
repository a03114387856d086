// Part of the stand-in for the DOTween tween library.
namespace DG.Tweening
{
    /// <summary>Settings of a tween; each returns the tween itself so they can be chained.</summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>Calls action once when the tween has played all its loops.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onComplete = action;
            }
            return t;
        }

        /// <summary>Plays the tween loops times in all, each from its start values; -1 forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null)
            {
                t.loops = loops;
            }
            return t;
        }

        /// <summary>Kept, but every tween moves linearly.</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
            }
            return t;
        }

        /// <summary>The id that DOTween.Play and DOTween.Pause find the tween by.</summary>
        public static T SetId<T>(this T t, object id) where T : Tween
        {
            if (t != null)
            {
                t.id = id;
            }
            return t;
        }
    }
}
