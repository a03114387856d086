/*
 * Shows a short pop-up text that scales in with DOTween and, outside novice guidance, scales out
 * again after 1.5 seconds. The singleton hides itself in Awake, and each Show call repositions the
 * tip and restarts the animation. ShowSignTips builds the sign-in message from UserInfo.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowTipsMgr : MonoBehaviour
{
    private static ShowTipsMgr _instance;
    public static ShowTipsMgr _Instance
    {
        get { return _instance; }
    }
    public Text text;
    private void Awake()
    {
        if (_instance != null)
        {
            return;
        }
        _instance = this;
        gameObject.SetActive(false);
    }
    private void Start()
    {

    }
    void Update()
    {

    }
    public float actionTime = 0.2f;
    private Tween mTween;
    public void Show(string str)
    {
        // In guidance mode the tip sits higher and skips the auto-hide below, so it stays until
        // HideTips is called.
        if (GameMgr._Instance.isNoviceGuidance)
        {
            transform.localPosition = new Vector3(0, 400, 0);
        }
        else
        {
            transform.localPosition = new Vector3(0, 65, 0);
        }
        // Stops a running hide tween and cancels a pending HideTips so neither can deactivate the
        // new tip.
        mTween.Kill(false);
        CancelInvoke("HideTips");
        transform.localScale = Vector3.zero;
        transform.gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
        transform.DOScale(1, actionTime);

        text.text = str;
        if (!GameMgr._Instance.isNoviceGuidance)
        {
            Invoke("HideTips", 1.5f);
        }
    }
    public void HideTips()
    {
        mTween = transform.DOScale(0, actionTime);
        mTween.OnComplete(() => { transform.gameObject.SetActive(false); });
    }
    public bool showSgin;
    public void ShowSignTips()
    {

        string str = "";
        if (UserInfo._Instance.isSigned)
        {
            str = "明天继续签到可以获取" + UserInfo._Instance.nextDayHongBaoNum + "元红包哦";
        }
        else
        {
            str = "签到可以获取" + UserInfo._Instance.todayHongBaoNum + "元红包哦";
        }

        Show(str);
    }

}
