/*
 * Bridges the Unity game to a Java class on Android: most public methods create an
 * AndroidJavaClass for a fixed Java class name and call one static method on it, passing ints or
 * strings and sometimes reading back a string. The component registers itself as a singleton in
 * Awake, and Start asks the Java side to show its init window once. Ad calls keep local timing
 * state: rewarded-video requests are throttled by a flag cleared ten seconds later, and the
 * index-2 ad is rotated by a delayed SwitchBannerAd call. SetMaxMergeNum and UpdateGameAd both
 * read the stored, encrypted max level from PlayerPrefs through EncryptionAndDecryption.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndroidStudioTest : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; later instances leave it unchanged, so _Instance
    /// keeps pointing at the first component.
    /// </summary>
    private static AndroidStudioTest _instance;

    public static AndroidStudioTest _Instance
    {
        get { return _instance; }
    }
    /// <summary>
    /// True while a rewarded-video request is cooling down; ShowAd sets it and UpdateJudge clears
    /// it ten seconds later.
    /// </summary>
    private bool judge;
    public Text text1;
    public Text text2;
    private void Awake()
    {
        if (_instance != null)
        {
            return;
        }
        _instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        ShowInitWindow();
    }

    /// <summary>
    /// Activates one of the two text objects: 1 shows text1, 2 shows text2, and any other value
    /// does nothing; nothing here hides them again.
    /// </summary>
    public void ShowText(int i)
    {
        switch (i)
        {
            case 1:
                text1.gameObject.SetActive(true);
                break;
            case 2:
                text2.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Calls a static Java method with two strings and ignores any result; GetDebug calls a second
    /// method on the same class and logs the string it returns.
    /// </summary>
    public void AndroidStudioDebug()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.DefaultCompany.AddUpTen.Test");
        jc.CallStatic("print", "Hello", "World");
    }
    public void GetDebug()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.DefaultCompany.AddUpTen.Test");
        string str = jc.CallStatic<string>("getStr", "Hello", "World");
        Debug.Log(str);
    }
    /// <summary>
    /// Delay in seconds before the index-2 ad is switched by SwitchBannerAd.
    /// </summary>
    private int bannerSwitchTime = 20;
    public void ShowAd(int index)
    {
        // Index 1 is gated: while judge is true, repeat requests are dropped without reaching
        // Java. E.g. calls at 0 s and 4 s send one request, and a call at 11 s sends another.
        if (index == 1)//激励视频广告播放需要时间判断
        {
            if (!judge)
            {
                judge = true;
                Invoke("UpdateJudge", 10);
                AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
                jc.CallStatic("ShowAd", index);
            }
        }
        else
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
            jc.CallStatic("ShowAd", index);
        }

        // Runs for every index, including a dropped index-1 call, so any pending banner switch is
        // cancelled whenever ShowAd is called; only index 2 schedules a new single switch,
        // restarting the 20-second countdown.
        CancelInvoke("SwitchBannerAd");
        if (index == 2)
        {
            Invoke("SwitchBannerAd", bannerSwitchTime);//信息流20秒后自动切换
        }
    }
    /// <summary>
    /// Runs once per Invoke and does not reschedule itself, so a further switch needs another
    /// ShowAd(2) call.
    /// </summary>
    private void SwitchBannerAd()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("SwitchBannerAd");
    }
    /// <summary>
    /// ====================更新激励视频判断============
    /// </summary>
    private void UpdateJudge()
    {
        judge = false;
    }
    /// <summary>
    /// ==============================关闭广告====================
    /// </summary>
    /// <param name="index"></param>
    public void CloseAd(int index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("CloseAd", index);
    }

    //立即签到
    public void SignInBtnOnClick()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("SignInBtnOnClick");
    }

    //幸运大转盘
    public void LuckSpinBtnOnClick()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("LuckSpinBtnOnClick");
    }
    //进入猜成语
    public void GuessIdiomBtnOnClick()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("GuessIdiomBtnOnClick");
    }
    //点击提现按钮
    public void ShowCashOutWindow()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("ShowCashOutWindow");
    }

    public void SetMaxMergeNum()
    {

        // The stored value is encrypted, so the default is the encryption of "5" and a missing
        // entry decrypts to level 5. Both steps use the key given to SetMD5Key, which has to be
        // set before this runs.
        int level = 5;
        string defaultLevel = EncryptionAndDecryption.MD5Encrypt(level.ToString());
        int maxNumLevel = int.Parse(EncryptionAndDecryption.MD5Decrypt(PlayerPrefs.GetString("PlayerMaxNumBtnNum", defaultLevel)));
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("SetMaxMergeNum", maxNumLevel);
    }

    public string firstMergeNum;
    public void GetFirstMergeNum()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        // Stores the returned string in the public field instead of returning it; callers read
        // firstMergeNum after this call, and secondMergeNum works the same way.
        firstMergeNum = jc.CallStatic<string>("getFirstMergeNum");
    }

    public string secondMergeNum;
    public void GetSecondMergeNum()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        secondMergeNum = jc.CallStatic<string>("getSecondMergeNum");
    }
    public void UmMergeNum(int num)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("umMergeNum", num);
    }

    public void SetReturnTextData()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("setReturnTextData", "YOUR_APP_ID", "YOUR_APP_KEY");
    }

    /// <summary>
    /// ===================初始化界面================
    /// </summary>
    public void ShowInitWindow()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("showInitWindow");
    }
    /// <summary>
    /// ================京东上线卡点击=================
    /// </summary>
    public void UmJdCardOnClick()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("umJdCard");
    }
    /// <summary>
    /// ================播放广告视频=================
    /// </summary>
    public void ShowVideo()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("showVideo");
    }
    /// <summary>
    /// ================再来一局统计=================
    /// </summary>
    public void UmAgainGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("umAgainGame");
    }
    /// <summary>
    /// ==========================POST请求玩家信息==============================
    /// </summary>
    public void PostUserInfo()
    {
        Debug.LogError("POST请求玩家信息");
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("postUserInfo");
    }



    public void PostProbability(int index)
    {
        Debug.LogError("POST请求是否发放红包");
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("postProbability", index);
    }
    /// <summary>
    /// ==========================POST请求玩家开启红包信息==============================
    /// </summary>
    public void PostHongbao(int index)
    {
        Debug.LogError("POST请求是否发放红包");
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("postHongbao", index);
    }
    /// <summary>
    /// ==========================更新游戏标签==============================
    /// </summary>
    public void UpdateGameAd()
    {
        // Reads the same stored level as SetMaxMergeNum, defaulting to 5, and sends the tag string
        // built from it; e.g. level 3 sends "D-L-N".
        int level = 5;
        string defaultLevel = EncryptionAndDecryption.MD5Encrypt(level.ToString());
        int maxNumLevel = int.Parse(EncryptionAndDecryption.MD5Decrypt(PlayerPrefs.GetString("PlayerMaxNumBtnNum", defaultLevel)));
        string str = getUpdateGameAdStr(maxNumLevel);
        Debug.LogError("传输文本内容为:" + str);
        AndroidJavaClass jc = new AndroidJavaClass("com.midato.md.UnityInstruct");
        jc.CallStatic("updateGameAd", str);
    }
    /// <summary>
    /// Joins the codes for 1 through num with "-" between them and none after the last; num of 0 or
    /// less gives an empty string.
    /// </summary>
    private string getUpdateGameAdStr(int num)
    {
        string str = "";
        for (int i = 1; i <= num; i++)
        {
            if (i < num)
            {
                str += switchData(i) + "-";
            }
            else
            {
                str += switchData(i);
            }
        }
        return str;
    }
    /// <summary>
    /// Maps each of 1 to 20 to one letter; any other value returns null, which += in
    /// getUpdateGameAdStr appends as nothing, so num 21 ends the string with "A-".
    /// </summary>
    private string switchData(int num)
    {
        switch (num)
        {
            case 1:
                return "D";
            case 2:
                return "L";
            case 3:
                return "N";
            case 4:
                return "K";
            case 5:
                return "J";
            case 6:
                return "M";
            case 7:
                return "W";
            case 8:
                return "P";
            case 9:
                return "Q";
            case 10:
                return "V";
            case 11:
                return "E";
            case 12:
                return "T";
            case 13:
                return "X";
            case 14:
                return "R";
            case 15:
                return "F";
            case 16:
                return "S";
            case 17:
                return "U";
            case 18:
                return "Z";
            case 19:
                return "Y";
            case 20:
                return "A";
            default:
                return null;
        }
    }

}
