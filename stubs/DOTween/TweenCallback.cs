// Part of the stand-in for the DOTween tween library.
namespace DG.Tweening
{
    /// <summary>A callback without parameters, as given to OnComplete.</summary>
    public delegate void TweenCallback();
}
