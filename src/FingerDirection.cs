/// <summary>
/// 手指滑动的方向
/// </summary>
public enum FingerDirection
{
    Null,
    Left,
    Right,
    Up,
    Down
}
