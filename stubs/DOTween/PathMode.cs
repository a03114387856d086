// Part of the stand-in for the DOTween tween library.
namespace DG.Tweening
{
    /// <summary>Orientation mode of a path. Accepted by DOLocalPath and ignored.</summary>
    public enum PathMode
    {
        Full3D
    }
}
