// Part of the stand-in for the DOTween tween library.
namespace DG.Tweening
{
    /// <summary>Entry points: making sequences and playing or pausing tweens by id.</summary>
    public static class DOTween
    {
        /// <summary>A new empty sequence; it starts playing on the next update, so append to it right away.</summary>
        public static Sequence Sequence()
        {
            return TweenManager.Add(new Sequence());
        }

        /// <summary>Resumes every paused tween whose id equals id. Returns how many were resumed.</summary>
        public static int Play(object id)
        {
            int count = 0;
            foreach (Tween t in TweenManager.Playing())
            {
                if (t.isPaused && !t.isKilled && Equals(t.id, id))
                {
                    t.isPaused = false;
                    count++;
                }
            }
            return count;
        }

        /// <summary>Pauses every playing tween whose id equals id. Returns how many were paused.</summary>
        public static int Pause(object id)
        {
            int count = 0;
            foreach (Tween t in TweenManager.Playing())
            {
                if (!t.isPaused && !t.isKilled && Equals(t.id, id))
                {
                    t.isPaused = true;
                    count++;
                }
            }
            return count;
        }
    }
}
