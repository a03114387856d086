/// <summary>
/// Post请求指令
/// </summary>
public enum PostInstruct
{
    AppConfig,
    UserInfo,
    Probability,
    Hongbao,
    MePageconfig
}
