// Part of the stand-in for the DOTween tween library.
namespace DG.Tweening
{
    /// <summary>Kind of path for DOLocalPath. Both are followed as straight segments here.</summary>
    public enum PathType
    {
        Linear,
        CatmullRom
    }
}
