/*
 * A singleton that maps GetInstruct values to URL paths and hands each request to HttpMgr. HttpMgr
 * calls GetInstructEvent back on success.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Get请求指令
/// </summary>
public class HttpGetInstruct : MonoBehaviour
{
    // 单利
    private static HttpGetInstruct _instance;
    public static HttpGetInstruct _Instance
    {
        get
        {
            return _instance;
        }
    }

    // 路径指令字典
    public Dictionary<GetInstruct, string> getInstruct = new Dictionary<GetInstruct, string>();

    private void Awake()
    {
        // 单利的构造函数，与构造函数不一样
        if(_instance != null)
        {
            // A later copy leaves the first instance registered and skips InitInstruct.
            return;
        }

        _instance = this;

        InitInstruct();
    }

    // 初始化指令
    private void InitInstruct()
    {

    }

    #region 发送Get请求的方法
    // 发送Get请求的指令
    public void SendGetInstruct(GetInstruct index)
    {
        // 通过下标获得路径
        string instructPath;
        // On a missing key, TryGetValue sets instructPath to null, and the call still goes on to
        // HttpMgr.
        getInstruct.TryGetValue(index, out instructPath);
        // 发送Get请求
        HttpMgr._Instance.SendGetInstruct(index, instructPath);
    }

    // Get指令返回的事件
    public void GetInstructEvent(GetInstruct index)
    {

    }
    #endregion
}
