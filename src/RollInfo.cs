/*
 * A singleton that runs a single-line scrolling marquee. Each pass takes the oldest queued
 * message, or builds a generated one when the queue is empty, and moves the text leftward with a
 * linear DOTween. When the tween completes, the next pass starts if isActive is still set.
 * OnEnable starts rolling, OnDisable ends the chain after the current pass, and isRoll keeps two
 * passes from running at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RollInfo : MonoBehaviour
{
    // 单例
    private static RollInfo _instance;
    public static RollInfo _Instance
    {
        get
        {
            return _instance;
        }
    }

    public Text info;
    // 是否自动滚动
    public bool isActive = true;
    public List<string> infoList = new List<string>();
    public bool isRoll;
    // 移动速度
    public float moveSpeed;

    private void OnEnable()
    {
        isActive = true;
        StartRollInfo();
    }

    private void OnDisable()
    {
        isActive = false;
    }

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

    #region 设置位置的方法
    /// <summary>
    /// 设置位置
    /// </summary>
    /// <param name="type">-2显示 -1隐藏 0在主界面 1在游戏界面</param>
    public void SetPosition(int type)
    {
        if(!gameObject.activeSelf)
        {
            // Every call first reactivates the object, which runs OnEnable and starts a pass if
            // none is running. This happens even when type is -1 and the object is hidden right
            // afterwards.
            gameObject.SetActive(true);
        }

        // Type values other than the four handled here change nothing beyond the reactivation
        // above.
        switch (type)
        {
            // 显示
            case -2:
                gameObject.SetActive(true); break;
            // 隐藏
            case -1:
                gameObject.SetActive(false); break;
            // 在主界面
            case 0:
                transform.localPosition = new Vector3(0, 400, 0); break;
            // 在游戏界面
            case 1:
                transform.localPosition = new Vector3(0, 700, 0); break;
        }
    }
    #endregion

    #region 添加跑马灯信息的方法
    public void AddRollInfo(string str)
    {
        infoList.Add(str);
    }
    #endregion

    #region 跑马灯信息开始运动的方法 小数移动速度为每秒移动多少个像素，记得更改localposition一开始的位置
    /// <summary>
    /// 跑马灯信息开始运动
    /// </summary>
    public void StartRollInfo()
    {
        // 如果正在运动，直接返回
        if (isRoll)
        {
            return;
        }

        // 正在运动，将这个开关打开
        isRoll = true;

        // 如果跑马灯信息中有正在需要的信息则显示
        if (infoList.Count > 0)
        {
            info.text = infoList[0];
            // Messages are shown in the order they were added and are removed once shown.
            infoList.RemoveAt(0);
        }
        else
        {
            // 产生电脑产生的假数据
            info.text = GetComputerInfoText();
        }

        // 将跑马灯的信息文本的位置重置
        info.transform.localPosition = new Vector3(1000, 0, 0);
        // 最终运行到哪里
        float moveDistance = 0;

        // 如果文本的宽度大于10，我们让他的最终位置是他的宽度加上显示的宽度，否则最终位置就为2000
        if(info.GetComponent<RectTransform>().rect.width>10)
        {
            // Example: text 500 wide gives moveDistance 1500, so the tween runs from x = 1000 to x
            // = -1500. With moveSpeed 300, endTime is 1500 / 300 = 5 s. Text 10 wide or less uses
            // a fixed 2000.
            moveDistance = info.GetComponent<RectTransform>().rect.width + 1000;
        }
        else
        {
            moveDistance = 2000;
        }

        // 跑马灯需要移动的数值
        Vector3 endV3 = new Vector3(-moveDistance, 0, 0);

        // 要移动的数值 / 不同不能改变的移动速度
        float endTime = moveDistance / moveSpeed;

        // 跑马灯信息移动的方法
        var temp = info.transform.DOLocalMove(endV3, endTime);
        temp.SetEase(Ease.Linear);

        // 移动完毕之后，将isRoll关掉
        temp.OnComplete(() =>
        {
            isRoll = false;
            // isActive is false after OnDisable, so the chain ends when this pass finishes.
            if(isActive)
            {
                StartRollInfo();
            }
        });
    }
    #endregion

    #region 获得玩家的跑马灯信息
    /// <summary>
    /// 单机获得入付到跑马灯中
    /// </summary>
    /// <param name="uname">玩家名称</param>
    /// <param name="hongbao">游戏图片的提示</param>
    public void GetPlayerText(string uname, string hongbao)
    {
        // 拼接字符串
        string text = uname+" 通过提现获得了 "+ hongbao + "元 微信红包";

        // 添加到list
        infoList.Add(text);
    }
    #endregion

    #region 获得电脑随机生成的字符串
    /// <summary>
    /// 获得电脑随机生成的字符串
    /// </summary>
    /// <returns></returns>
    private string GetComputerInfoText()
    {
        // 随机获得用户名
        string uname = GetComputerPlayerName._Instance.GetName();
        // 随机获得红包数量
        double hongnum = GetHongbaoNum();
        // Takes the name from GetComputerPlayerName and the amount from GetHongbaoNum, written
        // with double's default formatting.
        return uname + " 通过提现获得了" + hongnum + "元 微信红包";
    }

    /// <summary>
    /// 随机获得红包数量
    /// </summary>
    /// <returns></returns>
    private double GetHongbaoNum()
    {
        // num runs from 1 to 20. The amounts are 0.3 for 8 values, 1 for 4, 1.5, 2 and 30 for 2
        // each, and 50 and 100 for 1 each. So 0.3 comes up 40% of the time, and the initial 0 is
        // never returned.
        int num = Random.Range(1, 21);
        double result = 0;

        if (num <= 8)
        {
            result = 0.3;
        }
        else if (num <= 12)
        {
            result = 1;
        }
        else if (num <= 14)
        {
            result = 1.5;
        }
        else if (num <= 16)
        {
            result = 2;
        }
        else if (num <= 18)
        {
            result = 30;
        }
        else if (num <= 19)
        {
            result = 50;
        }
        else if (num <= 20)
        {
            result = 100;
        }

        return result;
    }
    #endregion
}
