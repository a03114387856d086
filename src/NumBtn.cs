/*
 * A tile of the merge board. It shows its number as a sprite, slides between grid cells with
 * DOTween, and plays effects for selection, merging, becoming a universal tile and paying out
 * rewards. Clicks are forwarded to GameMgr only while GameMgr.canOnClick is true. defaultPosition
 * is the resting spot of the tile's current cell, and every lift, hop and spin moves relative to
 * it and returns there. The coin reward ends either by setting canOnClick back to true or by
 * advancing the novice guidance, so that is the step that releases input after a coin.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class NumBtn : MonoBehaviour
{
    public Image img;
    public GameObject redPacketImg;
    public GameObject coinPrefab;
    public bool isUniversal;
    public int num;
    public int state;//当前方块的状态
    /// <summary>
    /// The grid cell (x, y) the tile occupies, kept in step with defaultPosition by InitNumBtn and
    /// MoveToArrPos.
    /// </summary>
    public Vector2 arrPosition;
    public Vector2 arrMovePosition;
    float moveTime = 0.2f;
    Vector3 defaultPosition;
    Vector3 startPosition;
    Vector3 endPosition;
    /// <summary>
    /// The coin spawned by CreateCoinAction while it is still flying. OnDestroy removes it if the
    /// tile goes away first.
    /// </summary>
    GameObject coinObj;

    // Start is called before the first frame update
    void Start()
    {
        // Starts the endless squash-and-stretch on redPacketImg once for each tile.
        RedPacketInitAction(redPacketImg);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 初始化数字按钮
    /// </summary>
    /// <param name="n"></param>
    public void InitNumBtn(int n, int x, int y)
    {
        num = n;
        img.sprite = Resources.Load<Sprite>("Texture/NumBtnNum/" + n);
        arrPosition = new Vector2(x, y);
        startPosition = GetNumBtnPosition(x,y);
        // The tile starts 900 units above its cell and drops into place over moveTime, which is
        // 0.2 s.
        startPosition.y += 900;
        transform.localPosition = startPosition;
        endPosition = GetNumBtnPosition(x, y);
        transform.DOLocalMove(endPosition, moveTime);
        defaultPosition = endPosition;
    }

    /// <summary>
    /// 获取方块在界面中的xy对应的坐标
    /// </summary>
    /// <param name="x">界面中的x坐标</param>
    /// <param name="y">界面中的y坐标</param>
    /// <returns></returns>
    public Vector3 GetNumBtnPosition(int x, int y)
    {
        // Cells are 180 units apart and offset by 360. For example, cell (1,3) becomes (-180,
        // 180), and cell (2,2) sits at the parent's origin.
        int cx = x * 180 - 360;
        int cy = y * 180 - 360;
        return new Vector3(cx, cy, 0);
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    public void OnClickEvent()
    {
        // Clicks are ignored while GameMgr blocks input, for instance during the coin flight,
        // which ends by setting canOnClick back to true.
        if (!GameMgr._Instance.canOnClick)
        {
            return;
        }
        GameMgr._Instance.OnClickNumBtnEvent(this);
    }

    #region 状态
    /// <summary>
    /// 更新UI颜色
    /// </summary>
    public void UpdateImageColor()
    {
        // Only states 0 and 1 tint the image, white and red. Any other state leaves the colour as
        // it is.
        switch (state)
        {
            case 0:
                transform.GetComponent<Image>().color = new Color(1, 1, 1);
                break;
            case 1:
                transform.GetComponent<Image>().color = new Color(1, 0, 0);
                break;
        }
    }

    public void UpdateState(int index)
    {
        // Entering state 1 lifts the tile 15 units, and leaving it returns the tile to
        // defaultPosition. Setting the same state again moves nothing.
        if (state==0&&index==1)
        {
            Vector3 v = defaultPosition + new Vector3(0, 15f, 0);
            transform.DOLocalMove(v, 0.1f);
        }
        else if (state == 1 && index == 0)
        {
            transform.DOLocalMove(defaultPosition, 0.1f);
        }
        state = index;
        // Sprites come in pairs: the plain name for state 0 and the name with ".1" for state 1,
        // such as 5 and 5.1. A universal tile uses -1 and -1.1 instead.
        switch (state)
        {
            case 0:
                if (isUniversal)
                {
                    img.sprite = Resources.Load<Sprite>("Texture/NumBtnNum/-1");
                }
                else
                {
                    img.sprite = Resources.Load<Sprite>("Texture/NumBtnNum/" + num);
                }
                break;
            case 1:
                if (isUniversal)
                {
                    img.sprite = Resources.Load<Sprite>("Texture/NumBtnNum/-1.1");
                }
                else
                {
                    img.sprite = Resources.Load<Sprite>("Texture/NumBtnNum/" + num + ".1");
                }
                break;
        }
    }
    #endregion
    /// <summary>
    /// 左右移动动效
    /// </summary>
    /// <param name="pos"></param>
    public void MergeNumBtn(Vector3 pos)
    {
        endPosition = pos;
        GetComponent<Image>().DOFade(0.5f, moveTime);
        // The tile fades to half opacity while sliding onto pos and destroys itself on arrival, so
        // references to it stop being usable after moveTime.
        transform.DOLocalMove(endPosition, moveTime).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }

    /// <summary>
    /// 加一
    /// </summary>
    public void AddNum()
    {
        // Merging always adds exactly one, and a universal tile loses its flag, so from here it
        // shows its numbered sprite.
        num += 1;
        if (isUniversal)
        {
            isUniversal = false;
        }
        // A selected tile drops back to its cell as it goes back to state 0.
        UpdateState(0);//更新
    }

    public void MoveToArrPos(int x,int y)
    {
        // arrPosition and defaultPosition change at once while the visible move still takes
        // moveTime, so later lifts already aim at the new cell.
        Vector3 v = GetNumBtnPosition(x, y);
        transform.DOLocalMove(v, moveTime);
        arrPosition = new Vector2(x, y);
        defaultPosition = v;
    }

    /// <summary>
    /// 新方块生成时播放的动效
    /// </summary>
    public void PlayOverAction()
    {
        int count = transform.parent.childCount;
        // Moving the tile to the last sibling index draws it above every other child.
        transform.SetSiblingIndex(count - 1);
        // p is captured before any movement, so the 100-unit hop, each half taking moveTime/2,
        // lands back where the tile stood.
        var p = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
        var p1 = new Vector3(transform.localPosition.x, transform.localPosition.y + 100, 0);
        transform.DOLocalMove(p1, moveTime / 2).OnComplete(() =>
        {
            transform.DOLocalMove(p, moveTime / 2);
        });
    }

    /// <summary>
    /// 转为万能方块
    /// </summary>
    public void BecomeUniversalNumBtn(bool judge)
    {
        MusicMgr._Instance.PlaySoundEffect(SoundEffectList.universalSound);
        // isUniversal is set before the spin, so the UpdateState(0) inside it loads the universal
        // sprite.
        isUniversal = true;
        Vector3 v = defaultPosition + new Vector3(0, 50, 0);
        // The sequence rises 50 units in 0.2 s, spins three turns about Y, then settles back to
        // defaultPosition in 0.2 s.
        Sequence seq = DOTween.Sequence();
        Tween t1 = transform.DOLocalMove(v, 0.2f);
        Tween t2 = transform.DOLocalRotate(new Vector3(0, 360, 0), 0.1f, RotateMode.FastBeyond360).OnComplete(() =>
        {
            UpdateState(0);
            // judge decides whether the red packet badge pops up. WindowAction hides it again one
            // second later.
            if (judge)
            {
                redPacketImg.SetActive(true);
                Invoke("HideRedPacketImg", 1);
            }
        }).SetLoops(3);
        Tween t3 = transform.DOLocalMove(defaultPosition, 0.2f).OnComplete(() =>
        {
            // The tile reports back to GameMgr only after it has landed, so GameMgr's next step
            // starts from the resting position.
            GameMgr._Instance.CreateNewNumBtnEffectAction(gameObject, true);

        });
        seq.Append(t1);
        seq.Append(t2);
        seq.Append(t3);
    }

    void HideRedPacketImg()
    {
        WindowAction._Instance.HideWindowAction(redPacketImg.transform);
    }

    /// <summary>
    /// Uses the same rise, spin and settle as BecomeUniversalNumBtn, but leaves isUniversal alone
    /// and does not call GameMgr. The reward type picks the effect shown at the end of the spin.
    /// </summary>
    public void CreateReward(RewardType type)
    {
        MusicMgr._Instance.PlaySoundEffect(SoundEffectList.universalSound);
        Vector3 v = defaultPosition + new Vector3(0, 50, 0);
        Sequence seq = DOTween.Sequence();
        Tween t1 = transform.DOLocalMove(v, 0.2f);
        Tween t2 = transform.DOLocalRotate(new Vector3(0, 360, 0), 0.1f, RotateMode.FastBeyond360).OnComplete(() =>
        {
            UpdateState(0);
            switch (type)
            {
                case RewardType.RedPacket:
                    redPacketImg.SetActive(true);
                    Invoke("HideRedPacketImg", 1);
                    break;
                case RewardType.Coin:
                    CreateCoinAction();
                    break;
            }
        }).SetLoops(3);
        Tween t3 = transform.DOLocalMove(defaultPosition, 0.2f);
        seq.Append(t1);
        seq.Append(t2);
        seq.Append(t3);
    }

    /// <summary>
    /// 创建并播放动画
    /// </summary>
    private void CreateCoinAction()
    {
        // The coin starts as a child of the tile and also gets the endless pulse.
        GameObject obj = Instantiate(coinPrefab, transform);
        coinObj = obj;
        RedPacketInitAction(obj);

        Sequence seq = DOTween.Sequence();
        // The coin rises to 77 above the tile centre and spins three turns. It is then reparented
        // to the tile's great-grandparent, keeping its world position, and flies to (-160, 820) in
        // that parent's local space.
        Tween t1 = obj.transform.DOLocalMove(new Vector3(0, 77, 0), 0.12f);
        Tween t2 = obj.transform.DOLocalRotate(new Vector3(0, 360, 0), 0.12f, RotateMode.FastBeyond360).SetLoops(3).OnComplete(() =>
        {
            obj.transform.SetParent(transform.parent.parent.parent);
        });
        Tween t3 = obj.transform.DOLocalMove(new Vector3(-160, 820, 0), 0.35f).OnComplete(() =>
        {
            // On arrival the coin sound plays and the UpdateRedPacletTargetNumText message is sent
            // to this object and its ancestors. SendMessageUpwards reports an error by default if
            // nothing receives it.
            RedPacketMgr._Instance.RedPacketNumAddTest();
            MusicMgr._Instance.PlaySoundEffect(SoundEffectList.getCoin);
            SendMessageUpwards("UpdateRedPacletTargetNumText");
            Destroy(obj);
            coinObj = null;
            // During guidance the next guidance step runs in place of re-enabling clicks.
            if (GameMgr._Instance.isNoviceGuidance)
            {
                NextNoviceGuidance();
            }
            else
            {
                GameMgr._Instance.canOnClick = true;
            }
        });
        seq.Append(t1);
        seq.Append(t2);
        seq.Append(t3);

        if (GameMgr._Instance.isNoviceGuidance)
        {
            // GameObject.Find looks for an active object named Canvas. This reparenting happens
            // right after the sequence is built, before the coin moves.
            obj.transform.SetParent(GameObject.Find("Canvas").transform);
        }
    }

    private void NextNoviceGuidance()
    {
        GameMgr._Instance.NoviceGuidanceProcess();
    }

    private void RedPacketInitAction(GameObject obj)
    {
        // Squash, stretch and restore over 0.4 s, repeated without end because SetLoops(-1) means
        // infinite loops.
        Sequence seq = DOTween.Sequence();
        Tween t1 = obj.transform.DOScale(new Vector3(0.95f, 1.05f, 1), 0.1f);
        Tween t2 = obj.transform.DOScale(new Vector3(1.05f, 0.95f, 1), 0.2f);
        Tween t3 = obj.transform.DOScale(new Vector3(1, 1, 1), 0.1f);
        seq.Append(t1);
        seq.Append(t2);
        seq.Append(t3);
        seq.SetLoops(-1);
    }

    /// <summary>
    /// 方块相遇动效
    /// </summary>
    /// <param name="index">相遇的次数</param>
    public void MergeNumBtnAction(int index)
    {
        // More meetings give a faster, wider and longer wobble. For example, index 4 gives time
        // 0.1 s, loop (int)1.0+1 = 2 and angle 16°, and each loop lasts 2.25 × time, or 0.225 s.
        float time = 0.4f / index;
        int loop = (int)(0.25f * index) + 1;
        int angle = index * 4;//角度

        Sequence seq = DOTween.Sequence();
        Tween t1 = transform.DOLocalRotate(new Vector3(0, 0, angle), time / 4, RotateMode.Fast);
        Tween t2 = transform.DOLocalRotate(new Vector3(0, 0, -angle), time / 2, RotateMode.Fast);
        // angle is always a multiple of 4, so the integer angle/2 is exact: 16 gives 8.
        Tween t3 = transform.DOLocalRotate(new Vector3(0, 0, angle / 2), time * 3 / 4, RotateMode.Fast);
        Tween t4 = transform.DOLocalRotate(new Vector3(0, 0, -angle / 2), time / 2, RotateMode.Fast);
        Tween t5 = transform.DOLocalRotate(new Vector3(0, 0, 0), time / 4, RotateMode.Fast);

        seq.Append(t1);
        seq.Append(t2);
        seq.Append(t3);
        seq.Append(t4);
        seq.Append(t5);

        seq.SetLoops(loop);
    }

    private void OnDestroy()
    {
        // Unity's overloaded != treats a destroyed coin as null, so only a coin that is still live
        // is destroyed here.
        if (coinObj != null)
        {
            Destroy(coinObj);
        }
    }
}
