/*
 * Pulses the block's scale up then down at a local position, then destroys this object.
 */
using UnityEngine;
using DG.Tweening;

public class MergeEffect : MonoBehaviour
{
    public GameObject block;

    public void InitEffect(Vector3 pos)
    {
        transform.localPosition = pos;
        block.transform.DOScale(1.1f, 0.1f).OnComplete(() =>
        {
            block.transform.DOScale(0.9f, 0.08f);
            // The delay matches the shrink tween's 0.08 seconds, and the string must match the
            // EffectOver method name.
            Invoke("EffectOver", 0.08f);
        });
    }

    public void EffectOver()
    {
        Destroy(gameObject);
    }
}
