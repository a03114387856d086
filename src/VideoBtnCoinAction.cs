/*
 * Animates a video button. Start begins an endless pulse, and PlayAction makes three coin images
 * hop one after another.
 */
using UnityEngine;
using DG.Tweening;

public class VideoBtnCoinAction : MonoBehaviour
{
    public GameObject[] coins;

    // Start is called before the first frame update
    void Start()
    {
        ScaleAction();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 缩放动作
    /// </summary>
    private void ScaleAction()
    {
        Sequence seq = DOTween.Sequence();
        Tween scaleMin = transform.DOScale(0.98f, 0.8f);
        Tween scaleMax = transform.DOScale(1.0f, 0.8f);
        seq.Append(scaleMin);
        seq.Append(scaleMax);
        seq.SetEase(Ease.Linear);
        // SetLoops(-1) repeats the shrink to 0.98 and the regrow to 1.0 forever, at 0.8 s each, so
        // one pulse takes 1.6 s.
        seq.SetLoops(-1);//设置为无限循环
    }

    private void PlayAction()
    {
        //得到Sequence序列对象
        Sequence seq = DOTween.Sequence();

        // DOLocalMoveY sets absolute local y targets: coins 0 and 2 go to 30 and then -10, and
        // coin 1 goes to 40 and then 0. The coins array needs at least three entries.
        Tween up11 = coins[0].transform.DOLocalMoveY(30, 0.1f);
        Tween up12 = coins[0].transform.DOLocalMoveY(-10, 0.1f);

        Tween up21 = coins[1].transform.DOLocalMoveY(40, 0.1f);
        Tween up22 = coins[1].transform.DOLocalMoveY(0, 0.1f);

        Tween up31 = coins[2].transform.DOLocalMoveY(30, 0.1f);
        Tween up32 = coins[2].transform.DOLocalMoveY(-10, 0.1f);

        // Appended tweens play one after another at 0.1 s each, so the whole hop lasts 0.6 s.
        seq.Append(up11);
        seq.Append(up12);

        seq.Append(up21);
        seq.Append(up22);

        seq.Append(up31);
        seq.Append(up32);

        seq.SetEase(Ease.Linear);
    }
}
