/*
 * A singleton that issues the game's POST-style requests and interprets their JSON replies.
 * SendPostInstruct hands Hongbao, Probability and UserInfo calls to AndroidStudioTest, and
 * PostInstructEvent receives reply text and dispatches on the instruction type. The public
 * hongbao_type field is shared state that decides what a probability result means: 1 sends it to
 * the red-packet event in PropsReward, and 2 turns a win into a Hongbao request. Probability
 * requests use the same two-flag 0.85 s timeout as HttpMgr but with flags of their own. A lost or
 * timed-out result re-enables GameMgr.canOnClick after 0.4 s.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class HttpPostInstruct : MonoBehaviour
{
    // 单利
    private static HttpPostInstruct _instance;
    public static HttpPostInstruct _Instance
    {
        get
        {
            return _instance;
        }
    }

    // 引用奖励类型集合
    public Dictionary<PostInstruct, string> postInstruct = new Dictionary<PostInstruct, string>();
    // 道具类引用
    public PropsReward propsReward;


    /// <summary>红包类型</summary>
    public int hongbao_type = -1;

    /// <summary>是否超时</summary>
    private bool isWaitTimeOut;
    /// <summary>是否不超时</summary>
    private bool isNoWaitTimeOut;
    /// <summary>
    /// 中奖概率回调的等待时间 小数
    /// </summary>
    private float waitIntervalTime = 0.85f;

    private void Awake()
    {
        // 单利的构造函数，与构造函数不一样
        if(_instance != null)
        {
            return;
        }

        _instance = this;

        // InitInstruct runs once for the registered instance. A second run would throw, because
        // Dictionary.Add rejects duplicate keys.
        InitInstruct();
    }

    /// <summary>
    /// 初始化指令
    /// </summary>
    private void InitInstruct()
    {
        postInstruct.Add(PostInstruct.AppConfig, "/Index/appConfig");
        postInstruct.Add(PostInstruct.UserInfo, "/Users/info");
        postInstruct.Add(PostInstruct.Probability, "/Users/probability");
        postInstruct.Add(PostInstruct.Hongbao, "/Users/hongbao");
        postInstruct.Add(PostInstruct.MePageconfig, "/Index/mePageconfig");
    }

    // Start is called before the first frame update
    private void Start()
    {
    }

    private void Test()
    {
        SendPostInstruct(PostInstruct.MePageconfig);
    }

    #region 发送Post请求的方法
    /// <summary>
    /// 发送Post请求
    /// </summary>
    /// <param name="index">指令类型</param>
    public void SendPostInstruct(PostInstruct index)
    {
        if(Application.internetReachability==NetworkReachability.NotReachable)
        {
            Debug.LogError("没有网络中...");
            // 没有网络的话，就反回失败
            if (index == PostInstruct.Probability)
            {
                ProbabilityEvent(false);
                // When offline, only Probability gets a result, which is a failure; other
                // instructions are logged and not sent.
                return;
            }
        }
        else
        {
            // hongbao_type must be set before Hongbao or Probability is sent, because it is passed
            // to the Android side as it stands.
            switch (index)
            {
                // 领取红包
                case PostInstruct.Hongbao:
                    // 通过安卓发送请求
                    AndroidStudioTest._Instance.PostHongbao(hongbao_type); break;
                // 中奖概率
                case PostInstruct.Probability:
                    // 通过安卓发送请求
                    AndroidStudioTest._Instance.PostProbability(hongbao_type);

                    // 超时等待关闭，重启
                    CancelInvoke("WaitHongBaoTime");
                    // 将超时关闭
                    isWaitTimeOut = false;
                    // Resetting both flags and restarting the timer makes the 0.85 s window start
                    // from this request.
                    isNoWaitTimeOut = false;
                    // 发送超时的操作
                    Invoke("WaitHongBaoTime", waitIntervalTime);
                    break;
                // 用户信息
                case PostInstruct.UserInfo:
                    AndroidStudioTest._Instance.PostUserInfo(); break;
            }
        }
    }

    /// <summary>
    /// 等待红包超时时间
    /// </summary>
    private void WaitHongBaoTime()
    {
        // Fires 0.85 s after a Probability send and reports a loss only when no reply has been
        // marked as handled.
        if (!isNoWaitTimeOut)
        {
            //超时
            isWaitTimeOut = true;
            //执行超时的操作
            ProbabilityEvent(false);
        }
        else
        {
            // 关闭开关
            isNoWaitTimeOut = false;
        }
    }
    #endregion

    #region 发送Post请求返回的事件
    /// <summary>
    /// Post请求回调的事件
    /// </summary>
    /// <param name="index">指令的下标</param>
    /// <param name="input">请求接收到的值</param>
    public void PostInstructEvent(PostInstruct index, string input)
    {
        if (index == PostInstruct.Probability)
        {
            if (!isWaitTimeOut)
            {
                // A reply that beats the timer claims the result, so WaitHongBaoTime will only
                // clear this flag.
                isNoWaitTimeOut = true;
            }
            else
            {
                isWaitTimeOut = false;
                // The timer has already reported a loss, so the late reply is ignored and the flag
                // is cleared.
                return;
            }
        }

        JsonData data = JsonMapper.ToObject(input);
        switch (index)
        {
            // 游戏配置项请求
            case PostInstruct.AppConfig:
                Debug.LogError("这个方法禁用"); break;
            // 用户信息
            case PostInstruct.UserInfo:
                // UserInfo replies are checked on the status field rather than on code.
                if (data["status"].ToString() == "200")
                {
                    JsonData result = data["result"];
                    UserInfo._Instance.InitUserInfo(result);
                }break;
            // 中奖概率
            case PostInstruct.Probability:
                JsonData isSend = data["result"]["is_send"];

                // 新手引导时直接领取红包
                if (GameMgr._Instance.isNoviceGuidance)
                {
                        // During novice guidance, is_send is ignored and a coin-type Hongbao
                        // request is always made.
                        NoviceGuidanceHongbao();
                        return;
                }

                // An is_send value of "1" counts as a win, and any other value counts as a loss.
                bool judge = isSend.ToString()=="1";
                ProbabilityEvent(judge);
                break;
            // 领取红包
            case PostInstruct.Hongbao:
                JsonData hongbaoResult = data["result"];
                // 将返回的值传入到红包方法中
                UserInfo._Instance.GetHongBao(hongbaoResult, hongbao_type); break;
        }
    }

    /// <summary>
    /// 后三次红包
    /// </summary>
    private void NoviceGuidanceHongbao()
    {
        //防止bug，只发偶数
        hongbao_type = 2;
        SendPostInstruct(PostInstruct.Hongbao);
    }

    /// <summary>
    /// 中奖概率的回调
    /// </summary>
    /// <param name="judge"></param>
    public void ProbabilityEvent(bool judge)
    {
        // 判断奖励类型
        if (hongbao_type == 1)
        {
            // 调用红包奖励触发的事件
            propsReward.RewardRedPacketEvent(judge);
        }
        else if(hongbao_type==2)
        {
            // For type 2, only a win triggers the Hongbao request; a loss falls through to the
            // click reset below.
            if(judge)
            {
                // 固定发硬币嘻嘻
                hongbao_type = 2;
                SendPostInstruct(PostInstruct.Hongbao);
            }
        }

        // 加一层保险，没中奖的话
        if (!judge)
            Invoke("WaitChangeCanOnClick", 0.4f);
    }

    /// <summary>
    /// 等待改变canonclick为可执行状态
    /// </summary>
    private void WaitChangeCanOnClick()
    {
        // Invoke calls this 0.4 s after a lost or timed-out result, so play resumes even when no
        // reward flow follows.
        GameMgr._Instance.canOnClick = true;
    }
    #endregion
}
