/*
 * Drives the red-packet popup. Start resets the ad counter and starts the looping accept-button
 * animations. Show either opens the packet view or, for index 1, goes straight to Hide with
 * getrptAction set. Hide shows ad 4, then either starts GetRedPacketActions or counts down toward
 * the next ad 1, re-enables clicks on GameMgr and scales the window out through WindowAction.
 * ShowRedPacketTip counts the gained amount up on screen; at the full amount it commits it through
 * RedPacketMgr and enables the close button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 红包界面动画
/// </summary>
public class RedPacketWindowAction : MonoBehaviour
{
    //领取红包动画
    public GameObject getRedPacketAction;

    //红包背景图
    public GameObject redPacketBg;

    //红包标题
    public GameObject rpgTitle;

    //领取按钮
    public GameObject rpbAcceptBtn;
    //领取按钮光效
    public GameObject rpbAcceptBtnLight;

    //关闭按钮
    public Image rpbCloseBtn;
    //关闭按钮图片
    public Sprite[] closeBtnSprites;

    /// <summary>
    /// showAdNum counts down the hides left before ad 1 is shown; showAdMaxNum is the value it
    /// restarts from.
    /// </summary>
    private int showAdMaxNum = 3;
    private int showAdNum;

    //获得红包弹出框
    public GameObject redPacketTip;
    //增加红包数值
    public Text rptAddNum;
    //当前红包数值
    public Text rptCoinNum;
    //提现按钮
    public Button rptCashOutBtn;

    /// <summary>
    /// When true, Hide starts the GetRedPacketActions sequence instead of counting down the ad
    /// counter.
    /// </summary>
    bool getrptAction = false;

    void Start()
    {
        showAdNum = showAdMaxNum;
        InitAction();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //显示弹出框 0:红包；1:红包浮窗
    public void Show(int index)
    {
        RollInfo._Instance.SetPosition(-1);

        switch (index)
        {
            case 0:
                // Index 0 closes ad 4 and resets the popup. The background, tip and close button
                // are hidden and the accept button is re-enabled. ShowRedPacket then brings back
                // the background and an enabled close button.
                AndroidStudioTest._Instance.CloseAd(4);
                gameObject.SetActive(true);
                transform.localScale = new Vector3(1, 1, 1);
                redPacketBg.SetActive(false);
                redPacketTip.SetActive(false);
                rpbCloseBtn.gameObject.SetActive(false);
                getrptAction = false;
                rpbAcceptBtn.transform.GetComponent<Button>().interactable = true;
                ShowRedPacket();
                // This runs after ShowRedPacket, so the close button it showed ends up at y -600.
                rpbCloseBtn.transform.localPosition = new Vector3(0, -600, 0);
                break;
            case 1:
                gameObject.SetActive(true);
                transform.localScale = new Vector3(1, 1, 1);
                redPacketBg.SetActive(false);
                redPacketTip.SetActive(false);
                rpbCloseBtn.gameObject.SetActive(false);
                // Index 1 shows nothing itself; it runs Hide at once with getrptAction set, so
                // GetRedPacketActions.Init runs and the window scales out.
                getrptAction = true;
                Hide();
                break;
        }
    }

    //初始动画
    private void InitAction()
    {
        RpbAcceptBtnInitAction();
        RpbAcceptBtnLightInitAction();
    }

    //领取按钮初始动画
    private void RpbAcceptBtnInitAction()
    {
        Sequence actions = DOTween.Sequence();

        Tween t1 = rpbAcceptBtn.transform.DOScale(new Vector3(0.95f, 1.05f, 1), 0.1f);
        Tween t2 = rpbAcceptBtn.transform.DOScale(new Vector3(1.05f, 0.95f, 1), 0.2f);
        Tween t3 = rpbAcceptBtn.transform.DOScale(new Vector3(1, 1, 1), 0.1f);

        actions.Append(t1);
        actions.Append(t2);
        actions.Append(t3);

        actions.SetLoops(-1);
    }

    //点击按钮
    public void RpbAcceptBtnOnClick()
    {
        rpbAcceptBtn.transform.GetComponent<Button>().interactable = false;
    }


    //领取按钮光效初始动画
    private void RpbAcceptBtnLightInitAction()
    {
        rpbAcceptBtnLight.transform.DOLocalMove(new Vector3(500, 0, 0), 1f).SetLoops(-1);
    }

    //领取红包标题初始设置
    private void RpbTitleInitAction()
    {
        Sequence actions = DOTween.Sequence();

        Tween t1 = rpgTitle.transform.DOLocalRotate(new Vector3(0, 0, 8), 0.1f);
        Tween t2 = rpgTitle.transform.DOLocalRotate(new Vector3(0, 0, -8), 0.2f);
        Tween t3 = rpgTitle.transform.DOLocalRotate(new Vector3(0, 0, 4), 0.15f);
        Tween t4 = rpgTitle.transform.DOLocalRotate(new Vector3(0, 0, -4), 0.1f);
        Tween t5 = rpgTitle.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.05f);
        Tween t6 = rpgTitle.GetComponent<Image>().DOFade(0f, 0.5f);
        Tween t7 = rpgTitle.GetComponent<Image>().DOFade(1f, 0.5f);

        actions.Append(t1);
        actions.Append(t2);
        actions.Append(t3);
        actions.Append(t4);
        actions.Append(t5);
        actions.Append(t6);
        actions.Append(t7);

        actions.SetLoops(-1);
    }

    //关闭按钮初始动画
    private void RpbCloseBtnInitAction()
    {
        Sequence actions = DOTween.Sequence();

        Tween t1 = rpbCloseBtn.DOFade(0.25f, 0.8f);
        Tween t2 = rpbCloseBtn.DOFade(1f, 0.8f);

        actions.Append(t1);
        actions.Append(t2);

        actions.SetLoops(-1);
    }

    //显示红包
    public void ShowRedPacket()
    {
        redPacketBg.SetActive(true);

        rpgTitle.transform.localScale = new Vector3(0, 0, 0);
        rpgTitle.transform.DOScale(1, 0.4f);

        RpbCloseBtnAction(false);
    }

    //关闭按钮动画
    private void RpbCloseBtnAction(bool countDown = true)
    {
        rpbCloseBtn.gameObject.SetActive(true);
        rpbCloseBtn.GetComponent<Button>().interactable = false;

        if (countDown)
        {
            // With countDown, the button runs a sprite countdown before it is enabled; otherwise
            // it gets sprite 0 and is enabled at once.
            StartCoroutine(ChangeRpbCloseBtnImg(3));
        }
        else
        {
            rpbCloseBtn.sprite = closeBtnSprites[0];
            rpbCloseBtn.GetComponent<Button>().interactable = true;
        }
    }

    IEnumerator ChangeRpbCloseBtnImg(int num)
    {
        // Example with num 3: sprites 3, 2 and 1 each stay for one second, then sprite 0 is set
        // and the button is enabled. closeBtnSprites therefore needs num + 1 entries.
        for(int i = num; i >= 0; i--)
        {
            rpbCloseBtn.sprite = closeBtnSprites[i];
            if(i==0)
            {
                rpbCloseBtn.GetComponent<Button>().interactable = true;
            }
            else
            {
                yield return new WaitForSeconds(1);
            }
        }
    }

    //隐藏弹出框
    public void Hide()
    {
        AndroidStudioTest._Instance.ShowAd(4);
        // Trace from showAdNum 3 over hides without getrptAction: 2, 1, 0, then the fourth such
        // hide shows ad 1 and resets the counter to 3. Hides with getrptAction leave the counter
        // alone.
        if(getrptAction)
        {
            getRedPacketAction.GetComponent<GetRedPacketActions>().Init();
        }
        else if (showAdNum == 0)
        {
            showAdNum = showAdMaxNum;
            AndroidStudioTest._Instance.ShowAd(1);
        }
        else
        {
            showAdNum--;
        }
        

        RollInfo._Instance.SetPosition(-2);
        GameMgr._Instance.canOnClick = true;

        WindowAction._Instance.HideWindowAction(transform);
    }

    /// <summary>
    /// 获得红包
    /// </summary>
    public void ShowRedPacketTip()
    {       
        redPacketTip.SetActive(true);
        rptAddNum.text = "0金币";

        StartCoroutine(UpdateRedPacketText());
    }

    IEnumerator UpdateRedPacketText()
    {
        float playSound = 15;

        double addNum = 0;
        // The step is about a fiftieth of the amount and at least 1. For example, 1000 gives a
        // step of 20 and 50 ticks, while 30 gives a step of 1 and 30 ticks. An amount of 0 or less
        // skips the loop, so nothing is committed and the balance text is not updated.
        int add = Mathf.Max(1, (int)(RedPacketMgr._Instance.RedPacketAddNum / 50));

        while (addNum < RedPacketMgr._Instance.RedPacketAddNum)
        {
            yield return new WaitForSeconds(0.01f);

            // playSound starts at 15, so the coin sound plays on the first tick and then on every
            // 15th tick.
            if (playSound == 15)
            {
                MusicMgr._Instance.PlaySoundEffect(SoundEffectList.getCoin);
                playSound = 0;
            }
            playSound++;

            addNum += add;
            if(addNum>= RedPacketMgr._Instance.RedPacketAddNum)
            {
                // The last step can overshoot, so the value is clamped to the exact amount before
                // the balance text is updated and the close button enabled.
                addNum = RedPacketMgr._Instance.RedPacketAddNum;

                //红包数值增加成功
                RedPacketMgr._Instance.RedPacketNumAddTest();
                rptCoinNum.text = "我的钱币:$"+ NumberConversion._Instance.ConversionNumber(
                    (int)RedPacketMgr._Instance.RedPacketNum) + "≈" + RedPacketMgr._Instance.ConversionRptString() + "元";

                RpbCloseBtnAction(false);
            }
            rptAddNum.text = NumberConversion._Instance.ConversionNumber((int)addNum) + "金币";
        }
    }
}
