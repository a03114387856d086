/*
 * Keeps the first awakened instance as a shared singleton and makes masked fake names: two random
 * lowercase letters, three asterisks and a two-digit number.
 */
using UnityEngine;

/// <summary>
/// 随机生成电脑玩家的名字，给跑马灯使用
/// </summary>
public class GetComputerPlayerName : MonoBehaviour
{
    private static GetComputerPlayerName _instance;

    public static GetComputerPlayerName _Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        if (_instance != null)
        {
            return;
        }
        _instance = this;
    }

    /// <summary>
    /// 随机获得一个隐去中间的玩家名字
    /// </summary>
    /// <returns></returns>
    public string GetName()
    {
        string letters = "abcdefghijklmnopqrstuvwxyz";
        string head = letters[Random.Range(0, letters.Length)].ToString() + letters[Random.Range(0, letters.Length)];
        // Integer Random.Range excludes its upper bound, so the number runs 10 to 99, as in
        // "qk***57".
        return head + "***" + Random.Range(10, 100);
    }
}
