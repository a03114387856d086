// Part of the stand-in for the DOTween tween library.
namespace DG.Tweening
{
    /// <summary>Easing curves. Accepted by SetEase and ignored: every tween moves linearly.</summary>
    public enum Ease
    {
        Linear,
        OutCirc
    }
}
