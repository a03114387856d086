/*
 * Controls the in-game HUD and the overlays on top of it: the red-packet counter, the
 * sound-progress hint, the pause and game-over panels, gesture hints and prop rewards. Most
 * members are thin relays to singletons such as GameMgr, RedPacketMgr, WindowAction and MusicMgr,
 * or to components on the referenced child objects. The counter is either set at once or counted
 * up frame by frame by a coroutine until it reaches RedPacketMgr's value. Showing the game-over
 * panel also hides the marquee, plays a sound and starts a coroutine that spawns a burst of Flower
 * objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameWindow : MonoBehaviour
{
    // 主界面
    public GameObject mainWindow;
    // 红包数量文本
    public Text redPacketNumText;
    // 道具奖励窗口
    public GameObject propsReward;
    // 提示action
    public GameObject tipsTitle;
    // 添加红包数量文本
    public Text addNumText;
    // 音效提示文本
    public Text soundTipsTitle;
    // 手势提示
    public GameObject fingerTip;
    // 失败界面
    public GameObject gameOverWindow;
    // 复活按钮
    public Button reviveBtn;
    // 失败界面旋转光芒
    public GameObject overLight;
    // 失败界面分数文本
    public Text overScoreNum;
    // 失败界面的按钮
    public Image overNumBtnImg;
    // 失败界面游戏的结束文本
    public Text gameOverWindowNum;
    // 失败界面花矩形
    public GameObject overFlowerRect;
    // 失败界面花实例化物
    public GameObject flowerPrefab;
    // 暂停窗口
    public GameObject stopWindow;

    // Start is called before the first frame update
    void Start()
    {
        UpdateRedPacketNumText();
    }

    // Update is called once per frame
    void Update()
    {
        // 光芒旋转
        overLight.transform.Rotate(0, 0, -15 * Time.deltaTime);
    }

    /// <summary>
    /// 显示游戏界面
    /// </summary>
    public void Show()
    {
        // Re-enables the window and closes any leftover pause or game-over panel before the hint
        // is refreshed. With soundNum = 3, the hint asks for 6 more merges.
        gameObject.SetActive(true);
        // 隐藏失败界面
        gameOverWindow.SetActive(false);
        // 隐藏暂停界面
        stopWindow.SetActive(false);

        // 显示文本
        soundTipsTitle.text = "还差合成"+ (9-GameMgr._Instance.soundNum) + "次，即可获得道具。";
    }

    /// <summary>
    /// 隐藏游戏界面
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新红包数量文本
    /// </summary>
    public void UpdateRedPacketNumText()
    {
        // 更新红包数量文本
        redPacketNumText.text = NumberConversion._Instance.ConversionNumber((int)RedPacketMgr._Instance.RedPacketNum);
    }

    /// <summary>
    /// 渐渐的更新红包目标数量文本(获得了红包)
    /// </summary>
    public void UpdateRedPacletTargetNumText()
    {
        // GetRedPacketActions calls this method by name through SendMessageUpwards after its coin
        // effect, so the method name must keep matching that string.
        StartCoroutine(UpdateTargetText());
    }

    /// <summary>
    /// Reads the value currently shown back from the label, so the label must hold text that
    /// NumberConversion.GetNumber can parse. For example, shown 100 and target 400 give chaNum 300
    /// and steps of 20, reaching 400 after 15 frames. Shown 100 and target 110 give 10 / 15 = 0,
    /// which is raised to 1, so the count takes 10 frames.
    /// </summary>
    IEnumerator UpdateTargetText()
    {
        // 先记录红包的数量
        int redPacketNum = NumberConversion._Instance.GetNumber(redPacketNumText.text);

        // 获得目标红包的数量
        int targetRedPacketNum = (int)RedPacketMgr._Instance.RedPacketNum;

        // 获得与红包目前数量的差值
        int chaNum = targetRedPacketNum - redPacketNum;

        if (chaNum > 0)
        {
            // 显示加的数量
            AddRedPacketNumText(chaNum);
            // 把差值进行15等分
            int addNum = chaNum / 15;
            if (addNum < 1)
            {
                addNum = 1;
            }
            while (redPacketNum < targetRedPacketNum)
            {
                // Yielding before each step spreads the count-up over frames, one step per frame.
                yield return null;
                // 红包加差值
                redPacketNum += addNum;

                // 超过限度之后的处理
                if(redPacketNum > targetRedPacketNum)
                {
                    // Clamps the last step so that an uneven division never overshoots the target.
                    redPacketNum = targetRedPacketNum;
                }
                // 更新红包数量文本
                redPacketNumText.text = NumberConversion._Instance.ConversionNumber(redPacketNum);
            }
        }
        else
        {
            // 更新红包数量文本
            UpdateRedPacketNumText();
        }
    }

    /// <summary>
    /// 添加红包数量文本
    /// </summary>
    /// <param name="num"></param>
    private void AddRedPacketNumText(int num)
    {
        // 将添加文本显示出来
        addNumText.gameObject.SetActive(true);
        // 更改文本
        addNumText.text = "+"+ num;
        // 更改文本的位置，归于原始位置
        addNumText.transform.localPosition = new Vector3(175, 0, 0);
        // 让文本移动，并且结束时更改状态
        addNumText.transform.DOLocalMove(new Vector3(175, 75, 0), 0.5f).OnComplete(() => {
            // 将文本在隐藏掉
            addNumText.gameObject.SetActive(false);
        });
    }

    #region 更改提示标题的方法
    /// <summary>
    /// 显示提示标题
    /// </summary>
    public void ShowTipsTitle(int type)
    {
        // The meaning of type is set by TipsTitleAction.ChangeShowTitleInfo, and nothing is
        // checked here.
        tipsTitle.GetComponent<TipsTitleAction>().ChangeShowTitleInfo(type);
    }
    #endregion

    #region 更改音效提示标题的方法
    /// <summary>
    /// 显示音效提示标题
    /// </summary>
    public void ShowSoundTipsTitle()
    {
        // Builds the same text as Show, so call it whenever GameMgr.soundNum changes to keep the
        // remaining count current.
        soundTipsTitle.text = "还差合成" + (9 - GameMgr._Instance.soundNum) + "次，即可获得道具。";
    }
    #endregion

    #region 游戏结束显示界面的方法
    /// <summary>
    /// 显示游戏结束的界面
    /// </summary>
    public void ShowGameOverWindow()
    {
        // 每天启动首次没有中算法则提现按钮才出现
        if (GameMgr._Instance.isCanRevive)
        {
            // Whether the revive button shows depends only on GameMgr.isCanRevive at the moment
            // the panel opens.
            reviveBtn.gameObject.SetActive(true);
        }
        else
        {
            // 不能复活
            reviveBtn.gameObject.SetActive(false);
        }

        // 关闭八月的视频广告
        AndroidStudioTest._Instance.CloseAd(4);

        // 显示实施窗口
        gameOverWindow.SetActive(true);
        // 隐藏跑马灯
        RollInfo._Instance.SetPosition(-1);
        // 改变btn设计
        overNumBtnImg.sprite = Resources.Load<Sprite>("Texture/NumBtnNum/" + GameMgr._Instance.maxNumBtnNum);
        // 执行动作
        WindowAction._Instance.ShowWindowAction(gameOverWindow.transform);
        // 播放声音
        MusicMgr._Instance.PlaySoundEffect(SoundEffectList.gameOver);
        // 执行显示花特效的动作
        StartCoroutine(CreateFlowerAction());
    }

    /// <summary>
    /// 隐藏游戏结束界面
    /// </summary>
    public void HideGameOverWindow()
    {
        WindowAction._Instance.HideWindowAction(gameOverWindow.transform);
    }
    #endregion

    #region 暂停界面的方法
    /// <summary>
    /// 显示暂停界面
    /// </summary>
    public void ShowStopWindow()
    {
        // 如果是新手状态则不让进入
        if (GameMgr._Instance.isNoviceGuidance)
        {
            // Pause is refused during novice guidance, so the ad is not closed in that case
            // either.
            return;
        }

        // 关闭八月的视频广告
        AndroidStudioTest._Instance.CloseAd(4);

        WindowAction._Instance.ShowWindowAction(stopWindow.transform);
    }

    /// <summary>
    /// 隐藏暂停界面
    /// </summary>
    public void HideStopWindow()
    {
        // 打开八月的视频广告
        AndroidStudioTest._Instance.ShowAd(4);

        // Reopens ad slot 4, which ShowStopWindow closed, so the two calls stay paired.
        WindowAction._Instance.HideWindowAction(stopWindow.transform);
    }
    #endregion

    #region 回退主界面的方法
    /// <summary>
    /// 回退主界面
    /// </summary>
    public void ReturnMainWindow()
    {
        mainWindow.GetComponent<MainWindow>().Show();
        Hide();
    }
    #endregion

    #region 再次游戏的方法
    /// <summary>
    /// 再次开始
    /// </summary>
    public void AgainGame()
    {
        // 游戏开始需要重置的方法
        GameMgr._Instance.AgainGame();
        // 清除道具的数量
        propsReward.GetComponent<PropsReward>().Init();
        // 隐藏暂停界面
        WindowAction._Instance.HideWindowAction(stopWindow.transform);
        // 隐藏游戏结束界面
        WindowAction._Instance.HideWindowAction(gameOverWindow.transform);
        // 还原提示
        tipsTitle.GetComponent<TipsTitleAction>().PlayGameInit();
    }
    #endregion

    #region 创建花特效的方法和协程
    IEnumerator CreateFlowerAction()
    {
        // Spawns 36 flowers that alternate between left-going and right-going. Yielding only after
        // each right-going one releases them in pairs, over 18 frames.
        for (int i = 0; i < 36; i++)
        {
            // Parenting under overFlowerRect puts the offsets in Flower.Init into that rect's
            // local space.
            GameObject temp = Instantiate(flowerPrefab, overFlowerRect.transform);
            if (i % 2 == 0)
            {
                temp.GetComponent<Flower>().Init(false);
            }
            else
            {
                temp.GetComponent<Flower>().Init(true);
                yield return null;
            }
        }
    }
    #endregion

    #region 实例化手势提示的方法
    public void CreateFingerTip(Vector3 pos)
    {
        fingerTip.GetComponent<FingerTipAction>().Init(pos);
    }
    #endregion

    #region 关闭手势提示
    /// <summary>
    /// 关闭手势提示
    /// </summary>
    public void CloseFingerTip()
    {
        fingerTip.GetComponent<FingerTipAction>().Hide();
    }
    #endregion

    #region 产生恭喜获得按钮的方法
    /// <summary>
    /// 产生恭喜获得按钮
    /// </summary>
    /// <param name="obj"></param>
    public void GetNewNumBtnReward(GameObject obj)
    {
        // PropsReward decides whether obj leads to a red-packet or a coin probability request.
        propsReward.GetComponent<PropsReward>().CreateReward(obj);
    }
    #endregion
}
