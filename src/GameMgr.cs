/*
 * Runs a 5×5 merge-number board. It deals the grid, answers taps by flood-filling the connected
 * cells that share the tapped value, and collapses them into the tapped tile with its value raised
 * by one. It then drops the surviving tiles toward y = 0 in each touched column and fills the gaps
 * with random values. Two parallel arrays indexed [x, y], numArr for values and numObjArr for tile
 * objects, are the shared state every method reads, and they must be kept in step. A tap flows
 * OnClickNumBtnEvent → GetNumBtnList → MergeNumBtn → UpdateMaxNumBtnNum, then CreateNewNumBtn 0.2
 * s later and CreateNewNumBtnOver 0.4 s after that, which reopens input and checks for a stuck
 * board. The board is saved to PlayerPrefs as 25 comma-separated values in x-major order so a
 * session can resume, and a five-step tutorial drives the same pipeline through
 * NoviceGuidanceProcess.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏逻辑管理器
/// 2019/11/5
/// </summary>
public class GameMgr : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only, so _Instance stays null until that Awake has run.
    /// </summary>
    private static GameMgr _instance;

    public static GameMgr _Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Main menu panel; PlayGame hides it.
    /// </summary>
    public GameObject mainWindow;
    /// <summary>
    /// Must carry a GameWindow component; every use fetches it again with GetComponent instead of
    /// caching it.
    /// </summary>
    public GameObject gameWindow;
    
    /// <summary>
    /// Num按钮的父物体
    /// </summary>
    public Transform numBtnRect;
    /// <summary>
    /// Num按钮预制体
    /// </summary>
    public GameObject numBtnPrefab;
    /// <summary>
    /// 合成特效预制体
    /// </summary>
    public GameObject mergeEffectPrefab;
    /// <summary>
    /// NUM按钮出现的特效
    /// </summary>
    public GameObject newNumBtnEffectPrefab;

    /// <summary>
    /// CreateFlowerAction spawns this 36 times as children of the tapped tile when a reward is
    /// paid.
    /// </summary>
    public GameObject flowerPrefab;
    /// <summary>
    /// 艺术字管理
    /// </summary>
    public WordArtAction wordArtAction;

    /// <summary>
    /// 一个记录当前NUM数的二维数组
    /// </summary>
    public int[,] numArr;
    /// <summary>
    /// 一个记录当前NUM按钮对象的二维数组
    /// </summary>
    public GameObject[,] numObjArr;
    /// <summary>
    /// 一个记录Num按钮的集合
    /// </summary>
    public List<NumBtn> numBtnsList = new List<NumBtn>();
    /// <summary>
    /// 一个记录需要合并的列数的集合
    /// </summary>
    private List<int> mergeArrX = new List<int>();
   
    /// <summary>
    /// 点击的数字块
    /// </summary>
    public NumBtn onClickNumBtnObj;
    /// <summary>
    /// 是否可以点击
    /// </summary>
    public bool canOnClick = true;
    /// <summary>
    /// 当前游戏里最大的数值
    /// </summary>
    public int maxNumBtnNum = 3;
    /// <summary>
    /// 玩家最大数值
    /// </summary>
    public int playerMaxNumBtnNum = 7;
    /// <summary>
    /// 手指指示器显示时间
    /// </summary>
    public int fingerTipTime;
    /// <summary>
    /// 是否开启数值调试
    /// </summary>
    public bool isDebugNumArr = true;
    /// <summary>
    /// 是否打开双击操作
    /// </summary>
    public bool isDouble = true;
    /// <summary>
    /// 目标奖励次数
    /// </summary>
    public int soundNum;
    /// <summary>
    /// 是否显示目标奖励达成
    /// </summary>
    private bool isSoundReward;

    /// <summary>
    /// 最大Num按钮的个数
    /// </summary>
    const int maxNumBtn = 25;

    /// <summary>
    /// 是否是连续游戏
    /// </summary>
    public bool isContinuar;
    /// <summary>
    /// 是否游戏结束
    /// </summary>
    bool isGameOver;

    /// <summary>
    /// 是否已经出现过过NUM 4
    /// </summary>
    bool mergerFour;
    /// <summary>
    /// 是否出现过NUM 5
    /// </summary>
    bool mergerFive;

    /// <summary>
    /// Tutorial overlays. Only indices 1, 2 and 3 are toggled here, so the list needs at least four
    /// entries while the tutorial runs.
    /// </summary>
    public List<GameObject> blackBg = new List<GameObject>();

    /// <summary>
    /// 是否是新手引导
    /// </summary>
    public bool isNoviceGuidance;
    /// <summary>
    /// 新手引导进行到第几步
    /// </summary>
    public int noviceGuidanceProcess;

    /// <summary>
    /// ReviveGame clears this and ResetGameData sets it again, which allows one revive per game. It
    /// is written as "True"/"False" on pause and quit and read back in Start.
    /// </summary>
    public bool isCanRevive = true;

    /// <summary>
    /// Sized to the 25 cells; ReviveGame refills it with the sorted board values before rebuilding
    /// from it.
    /// </summary>
    public string[] reviveList = new string[maxNumBtn];

    /// <summary>
    /// Handed to EncryptionAndDecryption in Start, before any encrypt or decrypt call is made.
    /// </summary>
    string md5Key = "PLACEHOLDER_KEY_0123456789ABCDEF";//密钥

    /// <summary>
    /// Fallback best value when no record is saved. Start encrypts it first, so the fallback goes
    /// through the same decrypt-and-parse path as a stored string.
    /// </summary>
    int initPlayerMaxNumBtnNum = 5;

    private void Awake()
    {
        // A second GameMgr leaves the first registered and does not replace it.
        if (_instance != null)
        {
            return;
        }
        _instance = this;
    }

    /// <summary>
    /// Countdown for SystemGCCollect. Calls that find 3, 2 and 1 only count down; the fourth call
    /// finds 0, collects and resets to 3, so a collection runs on every fourth call.
    /// </summary>
    int collectNum = 3;
    /// <summary>
    /// 清除垃圾
    /// </summary>
    private void SystemGCCollect()
    {
        if (collectNum == 0)
        {
            collectNum = 3;
            System.GC.Collect();
        }
        else
        {
            collectNum--;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        //引擎帧率设定
        Application.targetFrameRate = 60;

        //设置MD5加密key
        EncryptionAndDecryption.SetMD5Key(md5Key);
        //从本地获取玩家的最大数值，并解密
        string encryptPlayerMaxNumBtnNumStr = EncryptionAndDecryption.MD5Encrypt(initPlayerMaxNumBtnNum.ToString());
        string getEncryptPlayerMaxNumBtnNumStr = PlayerPrefs.GetString("PlayerMaxNumBtnNum", encryptPlayerMaxNumBtnNumStr);
        // Overwrites the field initializer of 7. int.Parse throws if the decrypted text is not an
        // integer.
        playerMaxNumBtnNum = int.Parse(EncryptionAndDecryption.MD5Decrypt(getEncryptPlayerMaxNumBtnNumStr));

        Debug.LogError(playerMaxNumBtnNum);

        // bool.ToString writes "True" or "False", which bool.Parse reads back; on a first run the
        // default "True" is used.
        isCanRevive = bool.Parse(PlayerPrefs.GetString("PlayerCanRevive", "True"));
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors canOnClick into a text element every frame.
        if (canOnClick)
        {
            AndroidStudioTest._Instance.text1.text = "点击状态：true";
        }
        else
        {
            AndroidStudioTest._Instance.text1.text = "点击状态：false";
        }
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void PlayGame()
    {
        //隐藏主界面，显示游戏界面
        mainWindow.SetActive(false);
        gameWindow.GetComponent<GameWindow>().Show();
        //从本地获取是否开启新手引导
        isNoviceGuidance = bool.Parse(PlayerPrefs.GetString("NoviceGuidance", "True"));

        
        // The tutorial path returns before the JudgeFingerTip call at the end, because the
        // tutorial places its own hints.
        if (isNoviceGuidance)//是新手引导
        {
            noviceGuidanceProcess = 0;
            NoviceGuidanceProcess();
            return;
        }
        else
        {
            // isContinuar becomes true once a board has been built in this session, so coming back
            // through PlayGame keeps the board that is already on screen.
            if (!isContinuar)//可以操作
            {
                //判断本地有么有保存的数据
                string localNumDataStr = PlayerPrefs.GetString("LocalNumData");
                // PlayerPrefs.GetString without a default returns "" for a missing key, so the
                // empty check decides whether a saved board exists.
                if (localNumDataStr != null && localNumDataStr != "")//有数据，说明是连续游戏
                {
                    string[] numDataArr = localNumDataStr.Split(',');
                    bool judgeContinuarGame = false;
                    // A 0 can only come from a cell that MergeNumBtn emptied before
                    // CreateNewNumBtn refilled it. A snapshot taken in that window is discarded,
                    // and a fresh random board is dealt instead.
                    foreach (string item in numDataArr)
                    {
                        if (int.Parse(item) == 0)
                        {
                            Debug.LogError("使用新数据");
                            //进行了游戏退出，加载本地数据
                            StartCoroutine(CreateAllNumBtn());
                            judgeContinuarGame = true;
                            break;
                        }
                    }

                    if (judgeContinuarGame == false)
                    {
                        // The coroutine waits 0.01 s before its first tile, so maxNumBtnNum and
                        // soundNum are restored and the random source is refreshed before anything
                        // appears.
                        StartCoroutine(CreateLocalAllNumBtn(numDataArr));
                        maxNumBtnNum = PlayerPrefs.GetInt("LocalMaxNum");
                        RandomProbability._Instance.UpdateRandom();
                        soundNum = PlayerPrefs.GetInt("LocalSoundNum");
                        gameWindow.GetComponent<GameWindow>().ShowSoundTipsTitle();
                    }
                }
                else
                {
                    Debug.LogError("使用新数据");
                    //是正常游戏
                    StartCoroutine(CreateAllNumBtn());
                }
                // Set on both branches, so later PlayGame calls reuse this board.
                isContinuar = true;
            }
        }


        // Starts the idle timer for the hint finger.
        JudgeFingerTip(1);
    }

    /// <summary>
    /// 新手引导流程
    /// </summary>
    public void NoviceGuidanceProcess()
    {

        // Each call runs one case and bumps the counter after the switch. Case 0 builds a fixed
        // board, and CreateLocalAllNumBtn calls back when done, which runs case 1. Each tutorial
        // merge schedules this again after 0.3 s, running case 2 and then case 3. Case 3 schedules
        // ImplementNextNovice, which runs case 4, and case 4 ends the tutorial through AgainGame.
        // Calls past 4 match no case and only raise the counter.
        switch (noviceGuidanceProcess)
        {
            // The array is read in x-major order, so the first five entries are column 0 from y =
            // 0 upward.
            case 0:
                //生成固定的Num按钮
                string[] arr = new string[]
                {
                    "3","2","3",
                    "2","1","2",
                    "1","2","3",
                    "2","1","3",
                    "1","1","4",
                    "2","1","2",
                    "3","2","3",
                    "2","3","2",
                    "1"
                };
                StartCoroutine(CreateLocalAllNumBtn(arr));
                blackBg[3].SetActive(true);
                break;
            case 1:
                blackBg[3].SetActive(false);
                blackBg[1].SetActive(true);
                // Points at the first adjacent pair of 1s, in the scan order of
                // GetCreateFingerTipPosition.
                ShowFingerTip(1);
                ShowTipsMgr._Instance.Show("点击相连的数字1，可以合成2");
                break;
            case 2:
                blackBg[3].SetActive(false);
                blackBg[2].SetActive(true);
                ShowFingerTip(2);
                ShowTipsMgr._Instance.Show("点击相连的数字2，可以合成3");
                break;
            case 3:
                ShowTipsMgr._Instance.Show("金币可以兑换微信红包哦");
                // The reward is anchored on onClickNumBtnObj, the tile merged in the previous
                // step.
                StartCoroutine(GetReward());
                // When this fires the counter is 4. OnClickNumBtnEvent ignores taps at that step,
                // so the player waits out the 2.5 s.
                Invoke("ImplementNextNovice", 2.5f);
                break;
            case 4:
                AgainGame();
                ShowTipsMgr._Instance.Show("简单吧？看看你最高能合成数字几？");
                Invoke("HideNoviceGuidanceTips", 2f);
                break;
        }
        noviceGuidanceProcess++;
    }
    /// <summary>
    /// 执行下一个新手引导
    /// </summary>
    private void ImplementNextNovice()
    {
        // Advances only while still in the tutorial and at step 4, so a late Invoke after the
        // tutorial has ended does nothing.
        if (isNoviceGuidance)
        {
            if (noviceGuidanceProcess == 4)
            {
                NoviceGuidanceProcess();
            }
        }
    }
    /// <summary>
    /// 隐藏新手引导提示
    /// </summary>
    private void HideNoviceGuidanceTips()
    {
        ShowTipsMgr._Instance.HideTips();
    }

    /// <summary>
    /// 重置游戏数据
    /// </summary>
    public void ResetGameData()
    {
        // Returns every per-game counter to its starting value and destroys the tiles. It does not
        // deal a new board, so AgainGame follows it with CreateAllNumBtn.
        isCanRevive = true;
        //游戏结束
        isGameOver = false;
        //可以点击
        canOnClick = true;
        //重置最大数值
        maxNumBtnNum = 3;
        //重置音效次数
        soundNum = 0;
        //重置是否显示目标奖励达成
        isSoundReward = false;
        //是否连续游戏
        isContinuar = true;
        //是否已经出现过过NUM 4
        mergerFour = false;
        //是否出现过NUM 5
        mergerFive = false;

        //概率
        RandomProbability._Instance.UpdateRandom();

        //清除当前的数组熟悉
        if (numObjArr != null)
        {
            // Only the tile objects are destroyed; numArr and numObjArr are replaced when the next
            // build allocates fresh arrays.
            for (int y = 0; y < 5; y++)
            {
                for (int x = 0; x < 5; x++)
                {
                    Destroy(numObjArr[x, y]);
                }
            }
        }

        // Clearing the selection and the group means the first tap on the new board starts from a
        // clean state.
        onClickNumBtnObj = null;
        numBtnsList.Clear();
        mergeArrX.Clear();

        gameWindow.GetComponent<GameWindow>().CloseFingerTip();
        // Closes any visible hint and restarts the idle timer.
        JudgeFingerTip(1);
    }

    /// <summary>
    /// 重置游戏
    /// </summary>
    public void AgainGame()
    {
        // Ending the tutorial is persisted, so later PlayGame calls skip it.
        if (isNoviceGuidance)
        {
            blackBg[3].SetActive(false);
            isNoviceGuidance = false;
            PlayerPrefs.SetString("NoviceGuidance", "False");
        }
        else
        {
            //显示插屏广告
            AndroidStudioTest._Instance.ShowAd(4);
        }

        //重置游戏数据
        ResetGameData();
        //更新音效提示标题
        gameWindow.GetComponent<GameWindow>().ShowSoundTipsTitle();
        //生成所有Num按钮
        StartCoroutine(CreateAllNumBtn());
    }

    /// <summary>
    /// 获取Num按钮上的数值
    /// </summary>
    /// <returns></returns>
    int GetNumBtnNum()
    {
        // RandomProbability supplies the value; this class refreshes it through UpdateRandom
        // whenever maxNumBtnNum is raised or reset.
        return RandomProbability._Instance.GetRandom();
    }

    /// <summary>
    /// 生成所有的Num按钮
    /// </summary>
    /// <returns></returns>
    IEnumerator CreateAllNumBtn()
    {
        // Tiles appear one every 0.01 s. Index i maps to column i / 5 and row i % 5, so i = 7
        // lands at (1, 2). The arrays are allocated before the first yield, so code that reads
        // numObjArr during the build sees nulls in cells not yet dealt.
        int i = 0;
        numArr = new int[5, 5];
        numObjArr = new GameObject[5, 5];
        while (i < maxNumBtn)
        {
            yield return new WaitForSeconds(0.01f);
            GameObject obj = Instantiate(numBtnPrefab, numBtnRect);
            int num = GetNumBtnNum();
            obj.GetComponent<NumBtn>().InitNumBtn(num, i / 5, i % 5);
            numArr[i / 5, i % 5] = num;
            numObjArr[i / 5, i % 5] = obj;
            i++;
        }
        UpdateNumBtnSiblingIndex();
        // A random deal with no equal adjacent pair and no universal tile ends the game at once.
        JudgeGameOver();

        // NewPlayer defaults to 1, so only the first board ever dealt shows a hint immediately;
        // the flag is then cleared.
        if (PlayerPrefs.GetInt("NewPlayer", 1) == 1)
        {
            ShowFingerTip(-1);
            PlayerPrefs.SetInt("NewPlayer", 0);
        }
        
        // Both dumps return early unless isDebugNumArr is set.
        DeBugNumArr();
        DeBugNumBtnArrPos();
    }

    /// <summary>
    /// 生成本地储存的Num按钮
    /// </summary>
    /// <returns></returns>
    IEnumerator CreateLocalAllNumBtn(string[] dataArr)
    {
        // Same build as CreateAllNumBtn, but values are parsed from dataArr in the same x-major
        // order. dataArr needs 25 numeric entries, because int.Parse throws on anything else,
        // including null. This build runs no game-over check, and during the tutorial it hands
        // over to the next tutorial step when it finishes.
        int i = 0;
        numArr = new int[5, 5];
        numObjArr = new GameObject[5, 5];
        while (i < maxNumBtn)
        {
            yield return new WaitForSeconds(0.01f);
            GameObject obj = Instantiate(numBtnPrefab, numBtnRect);
            int num = int.Parse(dataArr[i]);
            obj.GetComponent<NumBtn>().InitNumBtn(num, i / 5, i % 5);
            numArr[i / 5, i % 5] = num;
            numObjArr[i / 5, i % 5] = obj;
            i++;
        }
        UpdateNumBtnSiblingIndex();
        if (isNoviceGuidance)
        {
            NoviceGuidanceProcess();
        }
    }

    /// <summary>
    /// 更新Num按钮的位置排序
    /// </summary>
    public void UpdateNumBtnSiblingIndex()
    {
        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 5; x++)
            {
                // Cell (0,0) ends last at index 24 and cell (4,4) ends first at index 0, so lower
                // rows draw over higher ones.
                int sibling = 24 - (y * 5 + x);
                // Cells emptied by a merge stay null until CreateNewNumBtn refills them, so they
                // are skipped.
                if (numObjArr[x, y] != null)
                {
                    numObjArr[x, y].transform.SetSiblingIndex(sibling);
                }
            }
        }
    }

    int touchCount = 0;
    /// <summary>
    /// 收到点击事件
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickNumBtnEvent(NumBtn obj)
    {
        // At step 4 the tutorial runs on its own timer, so taps are ignored.
        if (isNoviceGuidance)
        {
            if (noviceGuidanceProcess == 4)
            {
                return;
            }
        }

        if (isGameOver)//游戏结束
        {
            return;
        }

        // The latest tapped tile becomes the merge target. In two-tap mode, a second tap on any
        // highlighted tile merges the group into that tile, not into the one tapped first.
        onClickNumBtnObj = obj;

        if (isDouble)
        {
            // State 0 means the tile is not in the current highlight, so the tap selects a group.
            // State 1 means it is part of the highlight, so the tap merges.
            switch (onClickNumBtnObj.state)
            {
                case 0:
                    // The old highlight is cleared before the new search, so tapping a different
                    // group moves the selection.
                    if (numBtnsList.Count > 0)
                    {
                        foreach (NumBtn item in numBtnsList)
                        {
                            item.UpdateState(0);
                        }
                    }
                    //奖励不参加合并
                    if (onClickNumBtnObj.isUniversal)
                    {
                        MusicMgr._Instance.PlaySoundEffect(SoundEffectList.noMerger);
                        return;
                    }
                    numBtnsList = GetNumBtnList(onClickNumBtnObj.arrPosition);
                    // Reset right after the search, so a failed search leaves the tile unselected.
                    // JudgeFingerTip then receives 0 and only hides the hint without restarting
                    // the timer.
                    onClickNumBtnObj.state = 0;
                    if (numBtnsList.Count == 1)//如果连接数为1，则取消
                    {
                        //清除记录的数组
                        numBtnsList.Clear();
                        MusicMgr._Instance.PlaySoundEffect(SoundEffectList.noMerger);
                        return;
                    }
                    JudgeFingerTip(onClickNumBtnObj.state);
                    onClickNumBtnObj.UpdateState(1);
                    MusicMgr._Instance.PlaySoundEffect(SoundEffectList.firstOnClick);
                    break;
                case 1:
                    // MergeNumBtn rebuilds the group from this tile rather than reusing the
                    // highlighted list.
                    StartCoroutine(MergeNumBtn());
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Single-tap mode searches and merges on the same tap.
            if (numBtnsList.Count > 0)
            {
                foreach (NumBtn item in numBtnsList)
                {
                    item.UpdateState(0);
                }
            }
            //奖励不参加合并
            if (onClickNumBtnObj.isUniversal)
            {
                MusicMgr._Instance.PlaySoundEffect(SoundEffectList.noMerger);
                return;
            }
            numBtnsList = GetNumBtnList(onClickNumBtnObj.arrPosition);
            if (numBtnsList.Count == 1)//如果连接数为1，则取消
            {
                //清除记录的数组
                numBtnsList.Clear();
                onClickNumBtnObj.UpdateState(0);
                MusicMgr._Instance.PlaySoundEffect(SoundEffectList.noMerger);
                return;
            }
            // The state is still 1 from GetNumBtnList here, so the idle hint timer restarts.
            JudgeFingerTip(onClickNumBtnObj.state);
            StartCoroutine(MergeNumBtn());
        }

    }

    /// <summary>
    /// 寻找列表同一数字的Num按钮
    /// </summary>
    /// <param name="pos">当前按钮的数组位置</param>
    /// <returns></returns>
    public List<NumBtn> GetNumBtnList(Vector2 pos)
    {
        // Returns the connected group with the tapped tile at index 0 and the rest in depth-first
        // order. The tapped tile's state is set to 1 directly so the search never comes back to
        // it, and its move target is its own position.
        List<NumBtn> numList = new List<NumBtn>();

        onClickNumBtnObj.state = 1;

        onClickNumBtnObj.arrMovePosition = onClickNumBtnObj.transform.localPosition;

        //当前按钮本身
        numList.Add(onClickNumBtnObj);

        JudgeAddNumBtnList(numList, (int)pos.x, (int)pos.y);

        return numList;
    }

    /// <summary>
    /// Depth-first flood fill over the left, right, down and up neighbours, in that order. A
    /// state-0 neighbour with the same value joins. A state-0 universal neighbour joins whatever
    /// its value, and its numArr entry and num are overwritten so later comparisons from it match.
    /// Each joined tile moves toward the tile it was reached from. Example: tapping a 3 at (2,2)
    /// with 3s at (1,2) and (1,3) gives (2,2), (1,2), (1,3). The state test is the only guard
    /// against visiting a cell twice.
    /// </summary>
    private void JudgeAddNumBtnList(List<NumBtn> l, int x, int y)
    {
        //判断左
        if (x > 0)
        {
            if (numArr[x, y] == numArr[x - 1, y] && numObjArr[x - 1, y].GetComponent<NumBtn>().state == 0)
            {
                numObjArr[x - 1, y].GetComponent<NumBtn>().UpdateState(1);
                numObjArr[x - 1, y].GetComponent<NumBtn>().arrMovePosition = numObjArr[x, y].transform.localPosition;
                l.Add(numObjArr[x - 1, y].GetComponent<NumBtn>());
                JudgeAddNumBtnList(l, x - 1, y);
            }
            else if (numObjArr[x - 1, y].GetComponent<NumBtn>().isUniversal && numObjArr[x - 1, y].GetComponent<NumBtn>().state == 0)
            {
                numArr[x - 1, y] = numArr[x, y];
                numObjArr[x - 1, y].GetComponent<NumBtn>().num = numArr[x, y];
                numObjArr[x - 1, y].GetComponent<NumBtn>().UpdateState(1);
                numObjArr[x - 1, y].GetComponent<NumBtn>().arrMovePosition = numObjArr[x, y].transform.localPosition;
                l.Add(numObjArr[x - 1, y].GetComponent<NumBtn>());
                JudgeAddNumBtnList(l, x - 1, y);
            }
        }
        //判断右
        if (x < 4)
        {
            if (numArr[x, y] == numArr[x + 1, y] && numObjArr[x + 1, y].GetComponent<NumBtn>().state == 0)
            {
                numObjArr[x + 1, y].GetComponent<NumBtn>().UpdateState(1);
                numObjArr[x + 1, y].GetComponent<NumBtn>().arrMovePosition = numObjArr[x, y].transform.localPosition;
                l.Add(numObjArr[x + 1, y].GetComponent<NumBtn>());
                JudgeAddNumBtnList(l, x + 1, y);
            }
            else if (numObjArr[x + 1, y].GetComponent<NumBtn>().isUniversal && numObjArr[x + 1, y].GetComponent<NumBtn>().state == 0)
            {
                numArr[x + 1, y] = numArr[x, y];
                numObjArr[x + 1, y].GetComponent<NumBtn>().num = numArr[x, y];
                numObjArr[x + 1, y].GetComponent<NumBtn>().UpdateState(1);
                numObjArr[x + 1, y].GetComponent<NumBtn>().arrMovePosition = numObjArr[x, y].transform.localPosition;
                l.Add(numObjArr[x + 1, y].GetComponent<NumBtn>());
                JudgeAddNumBtnList(l, x + 1, y);
            }

        }
        //判断下
        if (y > 0)
        {
            if (numArr[x, y] == numArr[x, y - 1] && numObjArr[x, y - 1].GetComponent<NumBtn>().state == 0)
            {
                numObjArr[x, y - 1].GetComponent<NumBtn>().UpdateState(1);
                numObjArr[x, y - 1].GetComponent<NumBtn>().arrMovePosition = numObjArr[x, y].transform.localPosition;
                l.Add(numObjArr[x, y - 1].GetComponent<NumBtn>());
                JudgeAddNumBtnList(l, x, y - 1);
            }
            else if (numObjArr[x, y - 1].GetComponent<NumBtn>().isUniversal && numObjArr[x, y - 1].GetComponent<NumBtn>().state == 0)
            {
                numArr[x, y - 1] = numArr[x, y];
                numObjArr[x, y - 1].GetComponent<NumBtn>().num = numArr[x, y];
                numObjArr[x, y - 1].GetComponent<NumBtn>().UpdateState(1);
                numObjArr[x, y - 1].GetComponent<NumBtn>().arrMovePosition = numObjArr[x, y].transform.localPosition;
                l.Add(numObjArr[x, y - 1].GetComponent<NumBtn>());
                JudgeAddNumBtnList(l, x, y - 1);
            }
        }
        //判断上
        if (y < 4)
        {
            if (numArr[x, y] == numArr[x, y + 1] && numObjArr[x, y + 1].GetComponent<NumBtn>().state == 0)
            {
                numObjArr[x, y + 1].GetComponent<NumBtn>().UpdateState(1);
                numObjArr[x, y + 1].GetComponent<NumBtn>().arrMovePosition = numObjArr[x, y].transform.localPosition;
                l.Add(numObjArr[x, y + 1].GetComponent<NumBtn>());
                JudgeAddNumBtnList(l, x, y + 1);
            }
            else if (numObjArr[x, y + 1].GetComponent<NumBtn>().isUniversal && numObjArr[x, y + 1].GetComponent<NumBtn>().state == 0)
            {
                numArr[x, y + 1] = numArr[x, y];
                numObjArr[x, y + 1].GetComponent<NumBtn>().num = numArr[x, y];
                numObjArr[x, y + 1].GetComponent<NumBtn>().UpdateState(1);
                numObjArr[x, y + 1].GetComponent<NumBtn>().arrMovePosition = numObjArr[x, y].transform.localPosition;
                l.Add(numObjArr[x, y + 1].GetComponent<NumBtn>());
                JudgeAddNumBtnList(l, x, y + 1);
            }
        }

    }

    /// <summary>
    /// 合并Num按钮
    /// </summary>
    IEnumerator MergeNumBtn()
    {
        // Locks input, resets every group state to 0 because the flood fill only accepts state-0
        // tiles, and re-searches from the current target. Tiles are consumed from the end of the
        // list back to index 0, one every 0.02 s. Each removed cell is zeroed in numArr and nulled
        // in numObjArr, and only the target gains one, so a group of any size raises the value by
        // exactly one.
        canOnClick = false;
        mergeArrX.Clear();
        foreach (var item in numBtnsList)
        {
            item.state = 0;
        }
        //重新判断Num按钮
        numBtnsList = GetNumBtnList(onClickNumBtnObj.arrPosition);
        //合并数字块
        for (int i = numBtnsList.Count - 1; i >= 0; i--)
        {
            yield return new WaitForSeconds(0.02f);
            int x = (int)numBtnsList[i].arrPosition.x;
            int y = (int)numBtnsList[i].arrPosition.y;
            if (i > 0)
            {
                numBtnsList[i].MergeNumBtn(numBtnsList[i].arrMovePosition);
                numArr[x, y] = 0;
                numObjArr[x, y] = null;
            }
            else
            {
                numBtnsList[i].AddNum();
                numArr[x, y] += 1;
                // Removes the new-tile effect child from the target once it has merged.
                if (onClickNumBtnObj.transform.GetComponentInChildren<NewNumBtnEffectAction>() != null)
                {
                    Destroy(onClickNumBtnObj.transform.GetComponentInChildren<NewNumBtnEffectAction>().gameObject);
                }
                UpdateMaxNumBtnNum(numArr[x, y]);
                // In the tutorial, overlay 3 comes back, the step overlays 1 and 2 are hidden, and
                // the next step is scheduled.
                if (isNoviceGuidance)
                {
                    blackBg[3].SetActive(true);
                    if (blackBg[1].activeSelf)
                    {
                        blackBg[1].SetActive(false);
                    }
                    if (blackBg[2].activeSelf)
                    {
                        blackBg[2].SetActive(false);
                    }
                    Invoke("NoviceGuidanceProcess", 0.3f);
                }
            }

            // Collects each distinct column the group touched, in first-seen order. Tiles in
            // columns 2, 2 and 3 give [2, 3]. The inner loop appends x only after reaching the
            // last entry without a match.
            if (mergeArrX.Count == 0)
            {
                mergeArrX.Add(x);
            }
            else
            {
                for (int m = 0; m < mergeArrX.Count; m++)
                {
                    if (mergeArrX[m] == x)
                    {
                        break;
                    }
                    else
                    {
                        if (m == mergeArrX.Count - 1)
                        {
                            mergeArrX.Add(x);
                        }
                    }
                }
            }
        }

        CreateMergeEffect();

        numBtnsList.Clear();
        //生成新的Num按钮
        Invoke("CreateNewNumBtn", 0.2f);


    }

    /// <summary>
    /// 更新游戏最大的数值
    /// </summary>
    /// <param name="num"></param>
    public void UpdateMaxNumBtnNum(int num)
    {
        // soundNum counts merges from 1 to 9 and is cast straight to SoundEffectList to pick the
        // effect. On the ninth merge it wraps to 0 and sets isSoundReward, which keeps input
        // locked past the refill while the reward plays. JudgeGameOver(true) only reports; if it
        // finds a stuck board, the reward is dropped.
        soundNum++;
        onClickNumBtnObj.MergeNumBtnAction(soundNum);
        MusicMgr._Instance.PlaySoundEffect((SoundEffectList)soundNum);
        gameWindow.GetComponent<GameWindow>().ShowSoundTipsTitle();
        if (soundNum == 9)
        {
            soundNum = 0;
            isSoundReward = true;
            //显示金币图标动画
            if (!JudgeGameOver(true))//不是游戏结束
            {
                StartCoroutine(GetReward());
            }
            else
            {
                isSoundReward = false;
            }
        }


        //记录玩家使用的最大的数
        if (num > playerMaxNumBtnNum)
        {
            playerMaxNumBtnNum = num;

            //进行加密保存
            string encryptPlayerMaxNumBtnNumStr = EncryptionAndDecryption.MD5Encrypt(playerMaxNumBtnNum.ToString());
            PlayerPrefs.SetString("PlayerMaxNumBtnNum", encryptPlayerMaxNumBtnNumStr);
        }

        // The in-game maximum only ever rises; raising it refreshes the random source and shows
        // the new-maximum title and word art.
        if (num > maxNumBtnNum)
        {     
            maxNumBtnNum = num;
            //记录当前出现的最大Num数量的事件
            AndroidStudioTest._Instance.UmMergeNum(maxNumBtnNum);
            //更新概率
            RandomProbability._Instance.UpdateRandom();
            //显示最大艺术字
            gameWindow.GetComponent<GameWindow>().ShowTipsTitle(0);
            //艺术字动画
            wordArtAction.ShowWordArt();
            AndroidStudioTest._Instance.UpdateGameAd();
        }

        // Reaching 15 ends the game; 15 is also the highest value ReviveGame's sort keeps.
        if (num == 15)
        {
            GameOver();
        }
    }

    /// <summary>
    /// Locks input, starts the flower burst, and 0.25 s later asks GameWindow for a reward anchored
    /// on the tapped tile. Input is not unlocked here.
    /// </summary>
    IEnumerator GetReward()
    {
        canOnClick = false;
        StartCoroutine(CreateFlowerAction());
        yield return new WaitForSeconds(0.25f);
        //生成Num块给奖励
        gameWindow.GetComponent<GameWindow>().GetNewNumBtnReward(onClickNumBtnObj.gameObject);
        gameWindow.GetComponent<GameWindow>().ShowSoundTipsTitle();
    }

    /// <summary>
    /// Spawns 36 flowers alternating Init(true) and Init(false), yielding one frame after each
    /// false one. The burst therefore spreads over 18 frames, two flowers per frame. Nothing is
    /// spawned if no tile has been tapped yet.
    /// </summary>
    IEnumerator CreateFlowerAction()
    {
        if (onClickNumBtnObj != null)
        {
            for (int i = 0; i < 36; i++)
            {
                GameObject flowerObj = Instantiate(flowerPrefab, onClickNumBtnObj.transform);
                flowerObj.transform.localScale = new Vector3(0.3f, 0.3f, 1);
                if (i % 2 == 0)
                {
                    flowerObj.GetComponent<Flower>().Init(true);
                }
                else
                {
                    flowerObj.GetComponent<Flower>().Init(false);
                    yield return null;
                }

            }
        }
    }

    /// <summary>
    /// 创建Num按钮合并的特效动画
    /// </summary>
    public void CreateMergeEffect()
    {
        // The effect shares numBtnRect with the tiles and is placed at the target's local
        // position.
        GameObject effectObj = Instantiate(mergeEffectPrefab, numBtnRect);
        effectObj.GetComponent<MergeEffect>().InitEffect(onClickNumBtnObj.transform.localPosition);
    }

    /// <summary>
    /// 创建新出现Num按钮的特效
    /// </summary>
    /// <param name="numBtn"></param>
    /// <param name="loop"></param>
    public void CreateNewNumBtnEffectAction(GameObject numBtn, bool loop = false)
    {
        // Attached as a child of the tile, which is where MergeNumBtn later finds and destroys it
        // with GetComponentInChildren.
        Instantiate(newNumBtnEffectPrefab, numBtn.transform).GetComponent<NewNumBtnEffectAction>().Init(loop);
    }

    /// <summary>
    /// 生成新的Num按钮
    /// </summary>
    public void CreateNewNumBtn()
    {
        // For each touched column, surviving tiles are gathered from y = 0 upward and packed into
        // rows 0, 1, … in the same order, and new random tiles fill the rows above. Survivors at y
        // = 1 and y = 3 move to rows 0 and 1, and rows 2, 3 and 4 get new tiles. Every row of the
        // column is rewritten in both arrays, and columns outside mergeArrX are left alone.
        foreach (int item in mergeArrX)
        {           
            List<GameObject> numBtnList = new List<GameObject>();
            //先对列表中的Num按钮向下移动
            for (int y = 0; y < 5; y++)
            {
                if (numObjArr[item, y] != null)
                {
                    numBtnList.Add(numObjArr[item, y]);
                }
            }
            for (int y = 0; y < 5; y++)
            {
                if (y < numBtnList.Count)
                {                   
                    // The tile receives its new cell; the arrays are updated to match on the next
                    // two lines.
                    numBtnList[y].GetComponent<NumBtn>().MoveToArrPos(item, y);
                    numArr[item, y] = numBtnList[y].GetComponent<NumBtn>().num;
                    numObjArr[item, y] = numBtnList[y];
                }
                else
                {
                    GameObject obj = Instantiate(numBtnPrefab, numBtnRect);
                    int num = GetNumBtnNum();
                    obj.GetComponent<NumBtn>().InitNumBtn(num, item, y);
                    numArr[item, y] = num;
                    numObjArr[item, y] = obj;
                }
            }
        }
        UpdateNumBtnSiblingIndex();
        // Marks the tile that was just merged.
        CreateNewNumBtnEffectAction(onClickNumBtnObj.gameObject);
        StartCoroutine(CreateNewNumBtnOver());

        //数值调试
        DeBugNumArr();
        DeBugNumBtnArrPos();
    }

    /// <summary>
    /// 在控制台显示当前Num按钮行列的数值
    /// </summary>
    private void DeBugNumArr()
    {
        if (!isDebugNumArr)
        {
            return;
        }
        Debug.Log("--------------1---------------");
        // Prints y from 4 down, so the top row comes first, with columns left to right.
        for (int y = 4; y >= 0; y--)
        {
            Debug.Log(numArr[0, y] + ":" + numArr[1, y] + ":" + numArr[2, y] + ":" + numArr[3, y] + ":" + numArr[4, y]);
        }
    }
    /// <summary>
    /// 在控制台显示当前Num按钮在游戏中的位置
    /// </summary>
    private void DeBugNumBtnArrPos()
    {
        if (!isDebugNumArr)
        {
            return;
        }
        Debug.Log("--------------2---------------");
        for (int y = 4; y >= 0; y--)
        {
            // Dereferences every cell, so it is only called right after a full build or refill.
            Debug.Log(numObjArr[0, y].GetComponent<NumBtn>().arrPosition + ":" + numObjArr[1, y].GetComponent<NumBtn>().arrPosition + ":" + numObjArr[2, y].GetComponent<NumBtn>().arrPosition + ":" + numObjArr[3, y].GetComponent<NumBtn>().arrPosition + ":" + numObjArr[4, y].GetComponent<NumBtn>().arrPosition);
        }

    }

    /// <summary>
    /// 创建Num按钮完成
    /// </summary>
    IEnumerator CreateNewNumBtnOver()
    {
        //等待新的Num按钮特效动画播放完毕
        yield return new WaitForSeconds(0.4f);
        // After the 0.4 s wait, input unlocks unless a reward is pending. The pending flag is
        // consumed here, so the next ordinary merge unlocks normally.
        if (!isSoundReward)
        {
            canOnClick = true;
        }
        else
        {
            isSoundReward = false;
        }
        // A refill that leaves no move ends the game here.
        JudgeGameOver();

    }

    /// <summary>
    /// 判断是否游戏结束
    /// </summary>
    /// <param name="judge"></param>
    /// <returns></returns>
    bool JudgeGameOver(bool judge = false)
    {
        //判断横向
        for (int y = 0; y < 4; y++)
        {
            for (int x = 0; x < 4; x++)
            {
                if (numArr[x, y] == numArr[x, y + 1] || numArr[x, y] == numArr[x + 1, y])
                {
                    return false;
                }
            }
        }
        for (int x = 0; x < 4; x++)
        {
            if (numArr[x, 4] == numArr[x + 1, 4])
            {
                return false;
            }
        }
        //判断纵向
        for (int y = 0; y < 4; y++)
        {
            if (numArr[4, y] == numArr[4, y + 1])
            {
                return false;
            }
        }

        //判断是否有特殊Num块
        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 5; x++)
            {
                if (numObjArr[x, y] != null && numObjArr[x, y].GetComponent<NumBtn>().isUniversal)
                {
                    return false;
                }
            }
        }

        //游戏结束
        if (!judge)
        {
            GameOver();
        }

        return true;
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    void GameOver()
    {
        // isGameOver makes OnClickNumBtnEvent ignore taps and makes SetLocalNumData save an empty
        // board.
        isGameOver = true;
        StartCoroutine(GameOverAction());
    }

    IEnumerator GameOverAction()
    {
        gameWindow.GetComponent<GameWindow>().ShowTipsTitle(-1);
        yield return new WaitForSeconds(1);
        List<NumBtn> numList = new List<NumBtn>();
        // Plays the end animation in waves from maxNumBtnNum down to 1, with every tile of that
        // value in one wave. A 0.2 s pause follows only the waves that found tiles: with a maximum
        // of 5 and only 5s, 3s and 1s on the board, three waves take 0.6 s before the result
        // window.
        for (int y = maxNumBtnNum; y > 0; y--)
        {
            numList.Clear();
            for (int x = 0; x < 5; x++)
            {
                for (int i = 0; i < 5; i++)
                {
                    if (numArr[x, i] == y && numObjArr[x, i] != null)
                    {
                        numList.Add(numObjArr[x, i].GetComponent<NumBtn>());
                    }
                }
            }
            if (numList.Count != 0)
            {
                foreach (NumBtn item in numList)
                {
                    item.PlayOverAction();
                }
                yield return new WaitForSeconds(0.2f);

            }
        }
        //弹出游戏结算界面
        gameWindow.GetComponent<GameWindow>().ShowGameOverWindow();
    }

    /// <summary>
    /// 将Num按钮生成为道具Num奖励按钮
    /// </summary>
    public void CreateUniversalNumBtn(GameObject obj, bool judge)
    {
        // Input is locked here but not released by this method.
        canOnClick = false;
        obj.GetComponent<NumBtn>().BecomeUniversalNumBtn(judge);
    }
    /// <summary>
    /// 将Num按钮生成为游戏奖励Num按钮
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="type"></param>
    public void CreateReward(GameObject obj, RewardType type)
    {
        // A null from GetPropsRewardObj is ignored without locking input.
        if (obj == null)
        {
            return;
        }
        canOnClick = false;
        obj.GetComponent<NumBtn>().CreateReward(type);
    }

    /// <summary>
    /// 获取当前界面特殊Num按钮的总数
    /// </summary>
    /// <returns></returns>
    public int GetUniversalNumBtnNum()
    {
        int num = 0;
        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 5; x++)
            {
                // Every cell is dereferenced, so the board must be full when this is called.
                if (numObjArr[x, y].GetComponent<NumBtn>().isUniversal)
                {
                    num++;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// 判断指针指示器的操作
    /// </summary>
    /// <param name="index"></param>
    private void JudgeFingerTip(int index)
    {
        // Each call hides the current hint and cancels any pending one. Only index 1 schedules a
        // new hint after fingerTipTime seconds; any other value just leaves it hidden.
        gameWindow.GetComponent<GameWindow>().CloseFingerTip();
        CancelInvoke("ShowFingerTip");
        if (index == 1)
        {
            Invoke("ShowFingerTip", fingerTipTime);
        }
    }

    /// <summary>
    /// 显示指针指示器
    /// </summary>
    /// <param name="targetNum">目标生成指针指示器的数字</param>
    private void ShowFingerTip(int targetNum = -1)
    {
        // Gets a world position, which is Vector3.zero when no matching pair exists.
        Vector3 pos = GetCreateFingerTipPosition(targetNum);
        gameWindow.GetComponent<GameWindow>().CreateFingerTip(pos);
    }

    /// <summary>
    /// 获取生成指针指示器的位置
    /// </summary>
    /// <param name="targetNum">目标生成指针指示器的数字</param>
    /// <returns></returns>
    private Vector3 GetCreateFingerTipPosition(int targetNum)
    {
        // Uses the same pair scan as JudgeGameOver. It returns the lower-coordinate cell of the
        // first equal pair whose value equals targetNum, or of any pair when targetNum is -1.
        // Universal tiles are not considered, so a board whose only move uses one yields
        // Vector3.zero.
        for (int y = 0; y < 4; y++)
        {
            for (int x = 0; x < 4; x++)
            {
                if (numArr[x, y] == numArr[x, y + 1] || numArr[x, y] == numArr[x + 1, y])
                {
                    if (targetNum == -1 || numArr[x, y] == targetNum)
                    {
                        return numObjArr[x, y].transform.position;
                    }
                }
            }
        }
        for (int x = 0; x < 4; x++)
        {
            if (numArr[x, 4] == numArr[x + 1, 4])
            {
                if (targetNum == -1 || numArr[x, 4] == targetNum)
                {
                    return numObjArr[x, 4].transform.position;
                }
            }
        }
        //判断纵向
        for (int y = 0; y < 4; y++)
        {
            if (numArr[4, y] == numArr[4, y + 1])
            {
                if (targetNum == -1 || numArr[4, y] == targetNum)
                {
                    return numObjArr[4, y].transform.position;
                }
            }
        }

        return Vector3.zero;
    }
    /// <summary>
    /// 获取道具奖励
    /// </summary>
    /// <returns></returns>
    public GameObject GetPropsRewardObj()
    {
        // Draws random cells until it finds a tile that is not universal. num counts every draw
        // but is compared only when an empty cell is drawn, so null comes back only when the 25th
        // draw lands on an empty cell.
        int num = 0;
        while (true)
        {
            num++;
            int positionX = UnityEngine.Random.Range(0, 5);
            int positionY = UnityEngine.Random.Range(0, 5);
            if (numObjArr[positionX, positionY] == null)
            {
                if (num == maxNumBtn)//越界
                {
                    return null;
                }
                continue;
            }
            else
            {
                if (numObjArr[positionX, positionY].GetComponent<NumBtn>().isUniversal)
                {

                    continue;
                }
                return numObjArr[positionX, positionY];
            }
        }
    }


    /// <summary>
    /// 游戏结束保存本地数据
    /// </summary>
    void OnApplicationQuit()
    {
        // Saves the board and the revive flag when the app quits.
        SetLocalNumData();
        PlayerPrefs.SetString("PlayerCanRevive", isCanRevive.ToString());
    }
    /// <summary>
    /// Unity切入后台保存本地数据
    /// </summary>
    /// <param name="pause"></param>
    void OnApplicationPause(bool pause)
    {
        // Saves only when the app is sent to the background, not when it resumes.
        if (pause)
        {
            SetLocalNumData();
            PlayerPrefs.SetString("PlayerCanRevive", isCanRevive.ToString());
        }
    }

    /// <summary>
    /// 设置本地Num数据
    /// </summary>
    void SetLocalNumData()
    {
        //老用户才保存
        if (!UserInfo._Instance.isOldUser)
        {
            // Only old users have their board saved; otherwise nothing is written.
            return;
        }
        string str = "";
        if (numArr == null)
        {
            return;
        }
        // Writes x-major, matching CreateLocalAllNumBtn's i / 5, i % 5 reading. Column 0 rows 0–4
        // come first, and (4,4) comes last with no trailing comma.
        for (int x = 0; x < 5; x++)
        {
            for (int y = 0; y < 5; y++)
            {
                if (y == 4 && x == 4)
                {
                    str = str + numArr[x, y];
                }
                else
                {
                    str = str + numArr[x, y] + ",";
                }
            }
        }
        if (isGameOver)
        {
            // An empty string makes the next PlayGame deal a new board. LocalMaxNum and
            // LocalSoundNum keep their older values, but PlayGame reads them only when a board
            // string is present.
            PlayerPrefs.SetString("LocalNumData", "");
        }
        else
        {
            PlayerPrefs.SetString("LocalNumData", str);
            PlayerPrefs.SetInt("LocalMaxNum", maxNumBtnNum);
            PlayerPrefs.SetInt("LocalSoundNum", soundNum);
        }
    }

    /// <summary>
    /// 复活玩家
    /// </summary>
    public void ReviveGame()
    {
        // Uses up the one revive that ResetGameData grants.
        isCanRevive = false;
        //重置复活数据
        reviveList = new string[maxNumBtn];
        //获取除了奖励外的所有Num
        List<int> numList = new List<int>();

        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 5; x++)
            {
                numList.Add(numArr[x, y]);
            }
        }

        //最大值和奖励
        int max = 0;
        // The board is rebuilt with its values sorted from smallest to largest, placed in x-major
        // order so the small values fill the low columns first. Every value from 1 to 15 (the
        // highest a game reaches) is kept.
        for (int i = 1; i <= 15; i++)
        {
            // A counting sort into reviveList: for each value from 1 to 15, every matching entry
            // is moved over and removed. j-- keeps the index on the entry that slid into slot j.
            // Values 2, 1, 1 become 1, 1, 2. The break leaves only the inner loop, so the outer
            // loop keeps running over an empty list.
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j] == i)
                {
                    reviveList[max] = numList[j].ToString();
                    max++;
                    numList.RemoveAt(j);
                    j--;
                    if (numList.Count <= 0)
                    {
                        break;
                    }
                }
            }
        }
        //清除当前的数组熟悉
        if (numObjArr != null)
        {
            for (int y = 0; y < 5; y++)
            {
                for (int x = 0; x < 5; x++)
                {
                    if (numObjArr[x, y] != null)
                    {
                        // Old tiles are destroyed; CreateLocalAllNumBtn allocates new arrays for
                        // the rebuilt board.
                        Destroy(numObjArr[x, y]);
                    }
                }
            }
        }

        // Clearing the flag lets OnClickNumBtnEvent accept taps again on the rebuilt board.
        isGameOver = false;
        canOnClick = true;
        // Shows the game window again after the game-over screen.
        gameWindow.GetComponent<GameWindow>().Show();
        // CreateLocalAllNumBtn parses all 25 entries, so every cell has to hold a value from 1 to
        // 15 here.
        StartCoroutine(CreateLocalAllNumBtn(reviveList));
        // Restarts the idle hint timer for the rebuilt board.
        JudgeFingerTip(1);
    }

}
