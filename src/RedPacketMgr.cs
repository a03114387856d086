/*
 * Holds the red packet balance and its increment as raw values copied from UserInfo and formats
 * them for display by dividing by proportion. It registers itself as a singleton in Awake. Until
 * SetRedPacketValue runs, both values stay 0.
 */
using UnityEngine;

public class RedPacketMgr : MonoBehaviour
{
    private static RedPacketMgr _instance;
    public static RedPacketMgr _Instance
    {
        get { return _instance; }
    }

    //原始数值
    private double redPacketNum;
    //增加数值
    private double redPacketAddNum;
    //固定值
    private int proportion = 10000;

    public double RedPacketNum
    {
        get { return redPacketNum; }
    }

    public double RedPacketAddNum
    {
        get { return redPacketAddNum; }
    }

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

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 设置红包雨打开前服务器的数值
    /// </summary>
    public void SetRedPacketValue()
    {
        redPacketNum = UserInfo._Instance.gold;
        redPacketAddNum = UserInfo._Instance.add_gold;
    }

    /// <summary>
    /// 转换红包雨数值转换为字符串
    /// </summary>
    /// <returns></returns>
    public string ConversionRptString()
    {
        // Example: a raw 12345 / 10000 = 1.2345, and "F" with no precision uses the current
        // culture's default of two decimals here, giving 1.23.
        double s = redPacketNum / proportion;
        return string.Format("{0:F}", s);
    }

    /// <summary>
    /// The same conversion for any raw value, such as RedPacketAddNum.
    /// </summary>
    public string ConversionRptString(double num)
    {
        double s = num / proportion;
        return string.Format("{0:F}", s);
    }

    public void RedPacketNumAddTest()
    {

    }
}
