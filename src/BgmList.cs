/// <summary>
/// 背景音乐列表
/// </summary>
public enum BgmList
{
    bgm
}
