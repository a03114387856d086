using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 界面动画
/// </summary>
public class WindowAction : MonoBehaviour
{
    private static WindowAction _instance;

    public static WindowAction _Instance
    { get { return _instance; } }

    private void Awake()
    {
        // Only the first instance is registered; later ones are ignored but not destroyed.
        if (_instance != null)
            return;

        _instance = this;
    }

    //动画执行时间
    public float actionTime = 0.2f;

    /// <summary>
    /// 界面显示动画
    /// </summary>
    /// <param name="t">物体位置</param>
    /// <param name="scale">显示后的缩放</param>
    public void ShowWindowAction(Transform t, float scale = 1)
    {
        t.gameObject.SetActive(true);
        // A hide still running is stopped, so its completion can't deactivate the window again.
        t.DOKill();
        // Always grows from zero scale, even if the window was already visible.
        t.localScale = new Vector3(0, 0, 0);
        t.DOScale(scale, actionTime);
    }

    /// <summary>
    /// 界面隐藏动画
    /// </summary>
    /// <param name="t">物体位置</param>
    public void HideWindowAction(Transform t)
    {
        // Object is disabled only when the tween completes; a show started during it kills this
        // tween first.
        t.DOScale(0, actionTime).OnComplete(()=> {
            t.gameObject.SetActive(false);
        });
    }
}
