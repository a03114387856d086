/*
 * A number tile for the Klotski board. Init stores its value and cell, loads the matching sprite,
 * places it in the cell and pops it in from zero scale. It uses the same 180-unit grid formula as
 * NumBtn, so on a 3×3 board x and y run from -360 to 0.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class NumObj : MonoBehaviour
{
    public Image img;
    public int num;
    public Vector2 arrPosition;
    float actionTime = 0.2f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init(int n, int x, int y)
    {
        num = n;
        arrPosition = new Vector2(x, y);
        img.sprite = Resources.Load<Sprite>("Texture/NumBtnNum/" + n);
        transform.localPosition = GetNumBtnPosition(x, y);
        PlayInitAction();
    }

    private void PlayInitAction()
    {
        // Scale starts at zero, overshoots to 1.1 over 0.2 s, then settles to 1 in 0.05 s.
        transform.localScale = Vector3.zero;
        Sequence seq = DOTween.Sequence();
        Tween t1 = transform.DOScale(Vector3.one * 1.1f, actionTime);
        Tween t2 = transform.DOScale(Vector3.one, actionTime / 4);
        seq.Append(t1);
        seq.Append(t2);
    }

    /// <summary>
    /// 获取方块在界面中的xy对应的坐标
    /// </summary>
    /// <param name="x">界面中的x坐标</param>
    /// <param name="y">界面中的y坐标</param>
    /// <returns></returns>
    public Vector3 GetNumBtnPosition(int x, int y)
    {
        int cx = x * 180 - 360;
        int cy = y * 180 - 360;
        return new Vector3(cx, cy, 0);
    }
}
