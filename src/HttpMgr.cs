/*
 * Sends GET and POST requests through UnityWebRequest coroutines and puts the base path field in
 * front of every relative path. A successful GET notifies HttpGetInstruct. POST replies are
 * URL-decoded, parsed as JSON and passed to HttpPostInstruct only when their code field is "200".
 * Probability POSTs race against a 0.85 second Invoke timer, and two flags record which side
 * finished first so only that side reports a result. Callers reach this object through the static
 * instance, so Awake must run before any request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Web;
using LitJson;

public class HttpMgr : MonoBehaviour
{
    private static HttpMgr _instance;
    public static HttpMgr _Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// 基础路径
    /// </summary>
    public string path = "https://api.game.example";

    /// <summary>
    /// isWaitTimeOut means the timer fired before a reply, so a late reply is dropped.
    /// isNoWaitTimeOut means a reply was handled first, so the timer must stay silent.
    /// </summary>
    private bool isWaitTimeOut;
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
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    #region Get请求
    /// <summary>
    /// Get方式请求指令
    /// </summary>
    /// <param name="url"></param>
    public void SendGetInstruct(GetInstruct type,string url)
    {
        // 协程方式发送GET请求
        StartCoroutine(SendGet(type,path + url));
    }

    IEnumerator SendGet(GetInstruct type, string url)
    {
        // 判断收不收到
        if (!string.IsNullOrEmpty(url))
        {
            UnityWebRequest uwr = UnityWebRequest.Get(url);
            yield return uwr.SendWebRequest();

            // Any transport or HTTP error on a GET is only logged, and no failure event is raised.
            if (uwr.error != null)
            {
                Debug.Log(uwr.error);
            }
            else
            {
                // Only the instruction type is forwarded; the response body is logged here and not
                // passed on.
                Debug.Log(uwr.downloadHandler.text);
                // 网页返回的事件触发
                HttpGetInstruct._Instance.GetInstructEvent(type);
            }
            // Dispose releases the request's native resources on both the error path and the
            // success path.
            uwr.Dispose();
        }
        else
        {
            Debug.LogError("URL不能为空");
        }
    }
    #endregion

    #region Post请求
    public void SendPostInstruct(PostInstruct type, string url, WWWForm form)
    {
        // 协程方式发送POST请求
        StartCoroutine(SendPost(type, path + url, form));
    }

    IEnumerator SendPost(PostInstruct type, string url, WWWForm form)
    {
        // 判断收不收到
        if (!string.IsNullOrEmpty(url))
        {
            // 如果收不到网络
            if(Application.internetReachability == NetworkReachability.NotReachable)
            {
                // When offline, a Probability request fails at once without starting a timer, and
                // other types are dropped after the log.
                Debug.LogError("没有网络中...");
                // 没有网络的话，就反回失败
                if (type == PostInstruct.Probability)
                {
                    HttpPostInstruct._Instance.ProbabilityEvent(false);
                }
            }
            else
            {
                // 获得奖励
                if (type == PostInstruct.Probability)
                {
                    // 超时等待关闭，重启
                    CancelInvoke("WaitHongBaoTime");
                    // 将超时关闭
                    isWaitTimeOut = false;
                    // Cancelling and resetting before each Probability send stops a timer left
                    // over from an earlier request from firing against this one.
                    isNoWaitTimeOut = false;
                    // 发送超时的操作
                    Invoke("WaitHongBaoTime", waitIntervalTime);
                }
                UnityWebRequest uwr = UnityWebRequest.Post(url, form);
                yield return uwr.SendWebRequest();

                // For Probability, an error reply raises nothing here. The pending timer then
                // finds isNoWaitTimeOut false and reports the failure.
                if (uwr.error != null)
                {
                    Debug.Log(uwr.error);
                }
                else
                {
                    // 返回的数据是JSON
                    string result = HttpUtility.UrlDecode(uwr.downloadHandler.text).Replace(@"\", "");
                    // 输出返回值
                    Debug.Log(result);

                    // 获得reuslt
                    if (JsonMapper.ToObject(result)["code"].ToString() == "200")
                    {
                        // The code check reads the decoded text with its backslashes removed, but
                        // the handlers receive the raw downloadHandler text.
                        if (type == PostInstruct.Probability)
                        {
                            if(!isWaitTimeOut)
                            {
                                // Marking the reply as handled makes WaitHongBaoTime clear the
                                // flag instead of reporting a timeout.
                                isNoWaitTimeOut = true;
                                //超时等待还在的话，向下走
                                HttpPostInstruct._Instance.PostInstructEvent(type, uwr.downloadHandler.text);
                            }
                            else
                            {
                                // The timer has already reported a failure, so this late success
                                // is discarded and the flag is reset for the next request.
                                isWaitTimeOut = false;
                            }
                        }
                        else
                        {
                            // 网页返回的事件触发
                            HttpPostInstruct._Instance.PostInstructEvent(type, uwr.downloadHandler.text);
                        }
                    }
                    else
                    {
                        if (type == PostInstruct.Probability && !isWaitTimeOut)
                        {
                            // Any code other than 200 counts as a failed reward check; the
                            // pending timer is marked so it doesn't report it again.
                            isNoWaitTimeOut = true;
                            HttpPostInstruct._Instance.ProbabilityEvent(false);
                        }
                    }
                }
                uwr.Dispose();
            }
        }
        else
        {
            Debug.LogError("URL不能为空");
        }
    }

    /// <summary>
    /// 等待红包超时时间
    /// </summary>
    private void WaitHongBaoTime()
    {
        // Runs 0.85 s after a Probability send. It reports a failure only if no reply was handled
        // first; otherwise it just clears the handled flag.
        if (!isNoWaitTimeOut)
        {
            //超时
            isWaitTimeOut = true;
            //执行超时的操作
            HttpPostInstruct._Instance.ProbabilityEvent(false);
        }
        else
        {
            // 关闭开关
            isNoWaitTimeOut = false;
        }
    }
    #endregion
}
