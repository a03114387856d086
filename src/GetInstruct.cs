/// <summary>
/// Get请求指令，暂时没有
/// </summary>
public enum GetInstruct
{
}
