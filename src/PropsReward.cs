using UnityEngine;

/// <summary>
/// Decides what kind of reward check a merge triggers and reacts to the result that comes back.
/// </summary>
public class PropsReward : MonoBehaviour
{
    // 红包奖励界面
    public GameObject rRedPacketWindow;
    // 奖励类型
    private RewardType rewardType;

    /// <summary>
    /// 红包间隔数
    /// </summary>
    private int redPacketSpace;
    /// <summary>
    /// 奖励目标的游戏物体
    /// </summary>
    private GameObject rewardTargetObj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 道具的初始化
    /// </summary>
    public void Init()
    {
        // 红包间隔数
        redPacketSpace = 1;
    }
    
    #region 暂未使用的特效
    /// <summary>
    /// 获得普通数字按钮奖励
    /// </summary>
    /// <param name="obj"></param>
    public void GetNewNumBtnReward(GameObject obj)
    {
        Debug.Log("暂未使用");

        // 是否调取红包奖励界面
        bool isRed = false;

        // 特效间隔数等于0则发放红包
        if (redPacketSpace == 0)
        {
            isRed = true;
            // 弹出红包奖励界面
            Invoke("ShowRedPacketWindow", 1.2f);
            // 初始化道具
            Init();
        }
        else
        {
            redPacketSpace--;
        }

        // 设置数字按钮为不可点击
        GameMgr._Instance.canOnClick = false;

        // 游戏管理器创建普通数字按钮
        GameMgr._Instance.CreateUniversalNumBtn(obj, isRed);
    }
    #endregion
    
    /// <summary>
    /// 道具奖励
    /// </summary>
    /// <param name="obj"></param>
    public void CreateReward(GameObject obj)
    {
        // 把物体还给身上
        rewardTargetObj = obj;

        // During the novice guidance every merge asks for type 2, and redPacketSpace is left
        // unchanged.
        if(GameMgr._Instance.isNoviceGuidance)
        {
            // 固定发送偶数红包
            HttpPostInstruct._Instance.hongbao_type = 2;
            // 发送判断是否中奖
            HttpPostInstruct._Instance.SendPostInstruct(PostInstruct.Probability);
            return;
        }

        // redPacketSpace counts merges until the next type 1 request; Init resets it to 1, so type
        // 2 and type 1 requests alternate.
        if (redPacketSpace == 0)
        {
           // 发送红包
           HttpPostInstruct._Instance.hongbao_type = 1;
           // 发送判断是否中奖
           HttpPostInstruct._Instance.SendPostInstruct(PostInstruct.Probability);
           // 设置数字按钮为不可点击
           GameMgr._Instance.canOnClick = false;
        }
        else
        {
            // Counts down toward the next type 1 request.
            redPacketSpace--;

           // 发送硬币
           HttpPostInstruct._Instance.hongbao_type = 2;
           // 发送判断是否中奖
           HttpPostInstruct._Instance.SendPostInstruct(PostInstruct.Probability);
        }
    }

    /// <summary>
    /// 红包奖励触发的事件
    /// </summary>
    public void RewardRedPacketEvent(bool judge)
    {
        // A false result does nothing here; HttpPostInstruct.ProbabilityEvent re-enables clicking
        // after 0.4 s in that case.
        if(judge)
        {
            // 弹出红包奖励界面
            Invoke("ShowRedPacketWindow", 1.2f);
            // 初始化道具
            Init();

            // 设置数字按钮为不可点击
            GameMgr._Instance.canOnClick = false;

            // 游戏管理器创建奖励
            GameMgr._Instance.CreateReward(rewardTargetObj, RewardType.RedPacket);
        }
    }

    /// <summary>
    /// 硬币奖励触发的事件
    /// </summary>
    public void RewardCoinEvent()
    {
        // 设置数字按钮为不可点击
        GameMgr._Instance.canOnClick = false;
        // 游戏管理器创建奖励
        GameMgr._Instance.CreateReward(rewardTargetObj, RewardType.Coin);
    }

    /// <summary>
    /// 弹出红包奖励界面
    /// </summary>
    private void ShowRedPacketWindow()
    {
        // Show is always called with 0.
        rRedPacketWindow.GetComponent<RedPacketWindowAction>().Show(0);
    }

    /// <summary>
    /// 随机获得奖励类型
    /// </summary>
    /// <returns></returns>
    private RewardType GetRewardType()
    {
        // 获得普通数字按钮
        return RewardType.UniversalNumBtn;
    }
}
