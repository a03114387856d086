/*
 * Bridges the Unity scene and the Android Java layer. On start it fills the channel, version,
 * product id and user uid, either from static Java calls or, when isTest is set, from fixed
 * values. In the Java case the package info is read half a second after the uid. Its public
 * methods are entry points for the Android side: they toggle UI, forward server replies and
 * requests to the HttpPostInstruct singleton, and hand other work to GameMgr, AndroidStudioTest,
 * ShowTipsMgr and RollInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Android Studio反调Unity方法
/// </summary>
public class AndroidStudioCallEvents : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; any later instance leaves it unchanged.
    /// </summary>
    private static AndroidStudioCallEvents _instance;
    public static AndroidStudioCallEvents _Instance
    { get { return _instance; } }

    private string channel;
    public string Channel { get { return channel; } }

    private string version;
    public string Version { get { return version; } }

    private string chanpin_id;
    public string Chanpin_id { get { return chanpin_id; } }

    public GameObject signInBtn;
    public RollInfo rollInfo;
    public GameObject textTip;

    public GameObject noVideoTip;

    //ceshi
    public bool isTest;

    /// <summary>
    /// Guards AfterWatchVideoEvent: while it is true, further calls send no request.
    /// </summary>
    public bool isWatchVideo;

    private void Awake()
    {
        if (_instance != null)
            return;

        _instance = this;
    }

    private void Start()
    {
        if (isTest)
        {
            channel = "360_";
            version = "1";
            chanpin_id = "10000";
            UserInfo._Instance.SetUid("TEST_USER_UID_PLACEHOLDER");
            textTip.SetActive(true);
        }
        else
        {
            GetUserUid();
            Invoke("GetApkInfo", 0.5f);
        }
    }

    public void GetUserUid()
    {
        AndroidJavaClass GetUidClass = new AndroidJavaClass("com.numberpk.md.UnityInstruct");
        string getUid = GetUidClass.CallStatic<string>("getUserUid");

        UserInfo._Instance.SetUid(getUid);
    }

    public void GetApkInfo()
    {
        // Index i selects the field on the Java side: 0 gives the channel, 1 the version and 2 the
        // product id. A new Java class handle is made on each pass.
        for(int i = 0; i < 3; i++)
        {
            AndroidJavaClass GetApkInfoClass = new AndroidJavaClass("com.numberpk.md.UnityInstruct");
            switch (i)
            {
                //channel
                case 0:                   
                    channel = GetApkInfoClass.CallStatic<string>("getApkInfo", i);
                    break;
                //version
                case 1:                   
                    version = GetApkInfoClass.CallStatic<string>("getApkInfo", i);
                    break;
                //chanpin_id
                case 2:
                    chanpin_id = GetApkInfoClass.CallStatic<string>("getApkInfo", i);
                    break;
            }
        }
    }

    //观看视频后
    public void AfterWatchVideoEvent()
    {       
        if (!isWatchVideo)
        {
            isWatchVideo = true;
            
            HttpPostInstruct._Instance.hongbao_type = 1;
            HttpPostInstruct._Instance.SendPostInstruct(PostInstruct.Hongbao);
        }
    }

    //显示签到
    public void SetSignInBtnActive(string active)
    {
        // Only "0" and "1" change the button; any other string leaves it as it is.
        switch (active)
        {
            case "0":
                signInBtn.SetActive(false);
                break;
            case "1":
                signInBtn.SetActive(true);
                break;
        }
    }

    public void ClearMaxMergeNum()
    {
        // The stored value becomes the MD5 text of "5" under the PlayerPrefs key, while the
        // in-memory counter on GameMgr is set to 0.
        int num = 5;
       
        string md5num = EncryptionAndDecryption.MD5Encrypt(num.ToString());

        PlayerPrefs.SetString("PlayerMaxNumBtnNum", md5num);

        GameMgr._Instance.playerMaxNumBtnNum = 0;
    }

    public void GetMaxMergeNum()
    {
        AndroidStudioTest._Instance.SetMaxMergeNum();
    }

    public void CashOutEvent(string data)
    {
        string userId = "";
        string nickName = "";

        bool judge = true;

        // Splits data at the "&*" marker: text before it becomes userId, text after it becomes
        // nickName, and the marker is dropped. For example, "abc&*Tom" gives "abc" and "Tom", and
        // "abc&*" gives an empty nickName. With no marker, the whole string becomes userId.
        for(int i = 0; i < data.Length; i++)
        {
            if(i < data.Length - 1 && data[i] == '&' && data[i + 1] == '*')
            {
                judge = false;
                // Moves past both marker characters to the one after them, which is appended
                // below. If the marker ends the string, nothing is left and the loop stops.
                i += 2;
                if (i >= data.Length)
                    break;
            }
            
            if(judge)
            {                
                userId += data[i];
            }
            else
            {                
                nickName += data[i];
            }
        }

        rollInfo.GetPlayerText(userId, nickName);
    }

    public void GetUserInfo()
    {
        HttpPostInstruct._Instance.SendPostInstruct(PostInstruct.UserInfo);       
    }

    public void SetUserUid(string str)
    {
        UserInfo._Instance.SetUid(str);
    }

    public void NoRewardVideoCanPlay()
    {
        noVideoTip.SetActive(true);
        // The tip starts at y -167 and slides to y 50 over one second, and it is hidden when the
        // move completes.
        noVideoTip.transform.localPosition = new Vector3(0, -167, 0);

        noVideoTip.transform.DOLocalMove(new Vector3(0, 50, 0), 1).OnComplete(() =>
        {
            noVideoTip.SetActive(false);
        });
    }

    public void GetReturnTextData()
    {
        AndroidStudioTest._Instance.SetReturnTextData();
    }

    public void ShowSignTip()
    {
        ShowTipsMgr._Instance.showSgin = true;
    }

    public void ReviveGame()
    {
        GameMgr._Instance.ReviveGame();
    }

    //POST请求玩家信息
    public void RetrunPostUserInfo(string data)
    {
        // Each reply is logged at error level and then passed on with the PostInstruct kind that
        // matches its request.
        Debug.LogError("返回POST请求玩家信息:");
        Debug.LogError(data);
        HttpPostInstruct._Instance.PostInstructEvent(PostInstruct.UserInfo, data);
    }

    //POST请求是否发放红包
    public void RetrunPostProbability(string data)
    {
        Debug.LogError("返回POST请求是否发放红包:");
        Debug.LogError(data);
        HttpPostInstruct._Instance.PostInstructEvent(PostInstruct.Probability, data);
    }

    //POST请求领取红包接口
    public void RetrunPostHongbao(string data)
    {
        Debug.LogError("返回POST请求领取红包接口:");
        Debug.LogError(data);
        HttpPostInstruct._Instance.PostInstructEvent(PostInstruct.Hongbao, data);
    }

    public void ImplementUpdateGameAd()
    {
        Debug.LogError("执行更新游戏ad");
        AndroidStudioTest._Instance.UpdateGameAd();
    }
}
