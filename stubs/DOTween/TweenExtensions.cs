// Part of the stand-in for the DOTween tween library.
namespace DG.Tweening
{
    /// <summary>Control of a tween; safe to call on a null tween.</summary>
    public static class TweenExtensions
    {
        /// <summary>
        /// Stops the tween for good. With complete, it first jumps to its end values and calls
        /// OnComplete. Does nothing on null or on a tween already killed or completed.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.isKilled)
            {
                return;
            }
            t.isKilled = true;
            TweenManager.Remove(t);
            if (complete && !t.TargetDestroyed())
            {
                t.JumpToEnd();
                t.FireComplete();
            }
        }
    }
}
