// Part of the stand-in for the DOTween tween library.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// The hidden behaviour (on the "[DOTween]" object, kept across scene loads) that advances the
    /// tweens by the frame's game time.
    /// </summary>
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            TweenManager.Update(this, Time.deltaTime);
        }

        private void OnDestroy()
        {
            TweenManager.Destroyed(this);
        }
    }
}
