/*
 * Rotates a one-line tip banner. On enable it shows a start text, and 1.25 s later
 * ChangeShowTitleInfo(0) begins a cycle. In each cycle the text slides up out of view, jumps
 * below, takes the text for the current index and slides back to rest. PlayChangeAction is then
 * invoked again 10 s later. The index runs 0 to 3 and wraps, and -1 shows a failure text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipsTitleAction : MonoBehaviour
{
    public Text text;

    /// <summary>
    /// index picks the text in UpdateTitleInfo. judge stays true for one pass after
    /// ChangeShowTitleInfo, so the requested index is shown before any advance.
    /// </summary>
    private int index = 0;
    private bool judge;

    private void OnEnable()
    {
        PlayGameInit();        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayGameInit()
    {
        // Stops a pending 10 s repeat, so the cycle restarts only from the coroutine below.
        CancelInvoke("PlayChangeAction");
        text.text = "开始游戏！";

        StartCoroutine(Init());
    }

    IEnumerator Init()
    {
        yield return new WaitForSeconds(1.25f);
        ChangeShowTitleInfo(0);
    }

    public void ChangeShowTitleInfo(int i)
    {
        CancelInvoke("PlayChangeAction");
        // A slide still running is stopped, so its completion can't advance past index i or
        // schedule a second cycle.
        text.transform.DOKill();

        index = i;
        judge = true;

        PlayChangeAction();
    }

    private void PlayChangeAction()
    {
        text.transform.localPosition = new Vector3(text.transform.localPosition.x, 0, 0);

        text.transform.DOLocalMove(new Vector3(text.transform.localPosition.x, 58, 0), 0.5f).OnComplete(()=> {

            text.transform.localPosition = new Vector3(text.transform.localPosition.x, -58, 0);

            // Example: after ChangeShowTitleInfo(2), the first pass shows 2 and later passes show
            // 3, 0 and 1. From -1, the next advance goes to 0.
            if(!judge)
            {
                if (index < 3)
                {
                    index++;
                }
                else
                {
                    index = 0;
                }
            }
            else
            {
                judge = false;
            }
            

            UpdateTitleInfo();
            text.transform.DOLocalMove(new Vector3(text.transform.localPosition.x, 0, 0), 0.5f).OnComplete(() => {
                Invoke("PlayChangeAction", 10);
            });
        });
    }

    private void UpdateTitleInfo()
    {
        switch (index)
        {
            case -1:
                text.text = "没有可合成的数字！游戏失败！";
                break;
            case 0:
                text.text = GetWithDrawText();
                // "null" is the marker GetWithDrawText returns when no tier applies. The case 1
                // merge text is shown instead and index is bumped, so the next advance goes to 2
                // rather than repeating that text.
                if (text.text == "null")
                {
                    // At 3, only the next target is named; any other value also states the number
                    // already reached.
                    if (GameMgr._Instance.maxNumBtnNum == 3)
                    {
                        text.text = "尝试合成" + (GameMgr._Instance.maxNumBtnNum + 1) + "！";
                    }
                    else
                    {
                        text.text = "已合成" + GameMgr._Instance.maxNumBtnNum + "！尝试合成" + (GameMgr._Instance.maxNumBtnNum + 1) + "！";
                    }

                    index++;
                }
                    
                break;
            case 1:
                if (GameMgr._Instance.maxNumBtnNum == 3)
                {
                    text.text = "尝试合成" + (GameMgr._Instance.maxNumBtnNum + 1) + "！";
                }
                else
                {
                    text.text = "已合成" + GameMgr._Instance.maxNumBtnNum + "！尝试合成" + (GameMgr._Instance.maxNumBtnNum + 1) + "！";
                }
                break;
            case 2:
                text.text = "看看最高能合成数字几？";
                break;
            case 3:
                text.text = "合并越多，金币越多";
                break;
        }
    }

    private string GetWithDrawText()
    {
        double money = 0;
        int num = 0;
        string ret = "";

        // Tiers are tried in order and the first match wins. Tier 1 allows equality and excludes
        // old users, tiers 2 and 3 need a strictly smaller value, and tier 4 only needs to be
        // unclaimed.
        if (GameMgr._Instance.playerMaxNumBtnNum <= UserInfo._Instance.withdraw_merge1 && !UserInfo._Instance.withdraw1 && !UserInfo._Instance.isOldUser)
        {
            money = UserInfo._Instance.withdraw_money1;
            num = UserInfo._Instance.withdraw_merge1;
        }
        else if (GameMgr._Instance.playerMaxNumBtnNum < UserInfo._Instance.withdraw_merge2 && !UserInfo._Instance.withdraw2)
        {
            money = UserInfo._Instance.withdraw_money2;
            num = UserInfo._Instance.withdraw_merge2;
        }
        else if (GameMgr._Instance.playerMaxNumBtnNum < UserInfo._Instance.withdraw_merge3 && !UserInfo._Instance.withdraw3)
        {
            money = UserInfo._Instance.withdraw_money3;
            num = UserInfo._Instance.withdraw_merge3;
        }
        else if (!UserInfo._Instance.withdraw4)
        {
            money = UserInfo._Instance.withdraw_money4;
            num = UserInfo._Instance.withdraw_merge4;
        }

        // Both values stay 0 when no tier matched, which yields "null". A matched tier whose money
        // and count are both 0 also gives "null".
        if (money == 0 && num == 0)
        {
            ret = "null";
        }
        else
        {
            ret = "合成" + num + "可以提现" + money + "元微信红包";
        }

        return ret;
    }
}
