// Part of the stand-in for the DOTween tween library.
namespace DG.Tweening
{
    /// <summary>How DOLocalRotate reaches its end angles.</summary>
    public enum RotateMode
    {
        /// <summary>The shortest way round on each axis (never more than 180 degrees).</summary>
        Fast,

        /// <summary>Straight from the start angles to the end angles, so 0 to 360 is a full turn.</summary>
        FastBeyond360
    }
}
