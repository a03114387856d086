/*
 * Detects one mouse or touch swipe inside a UI rect and sorts it into one of four directions. The
 * pointer enter and exit handlers gate the recording. Update polls for the button-down and
 * button-up positions only while fingerEnter is set. Releasing the button raises fingerOver, and
 * later in the same Update JudgeFingerDirection runs once and the flag is cleared.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 玩家是否移动了
/// </summary>
public class FingerJudgeRect : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler
{
    private Vector3 startFingerPos;
    private Vector3 endFingerPos;
    private bool fingerEnter;
    private bool fingerOver;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(fingerEnter)
        {
            FingerInputPosition();
        }

        if(fingerOver)
        {
            JudgeFingerDirection();
            // The flag is cleared right after judging, so one release is classified once rather
            // than on every frame.
            fingerOver = false;
        }
    }

    /// <summary>
    /// 记录手指输入的位置
    /// </summary>
    private void FingerInputPosition()
    {
        // 移动开始
        if (Input.GetMouseButtonDown(0))
        {
            // 记录开始位置
            startFingerPos = Input.mousePosition;
        }
        // 移动结束
        if (Input.GetMouseButtonUp(0))
        {
            // 记录最终位置
            endFingerPos = Input.mousePosition;
            fingerOver = true;
        }
    }

    /// <summary>
    /// 判断手指输入的方向
    /// </summary>
    /// <returns>返回手指方向的类型</returns>
    public FingerDirection JudgeFingerDirection()
    {
        // 判断方向
        float fx = endFingerPos.x - startFingerPos.x;
        float fy = endFingerPos.y - startFingerPos.y;
        // 判断绝对值
        float absX = Mathf.Abs(fx);
        float absY = Mathf.Abs(fy);
        // 没有移动
        if (absX == absY && absX == 0)
        {
            Debug.Log("null");
            return FingerDirection.Null;
        }
        // 水平移动
        else if (absX >= absY)
        {
            // Ties count as horizontal. A swipe from (100,100) to (150,150) gives absX = absY =
            // 50, so the sign of fx picks Right. A swipe from (100,100) to (160,130) gives fx = 60
            // and fy = 30, which is also Right.
            if (fx > 0)
            {
                Debug.Log("right");
                return FingerDirection.Right;
            }
            else
            {
                Debug.Log("left");
                return FingerDirection.Left;
            }
        }
        // 垂直移动
        else
        {
            if (fy > 0)
            {
                Debug.Log("up");
                return FingerDirection.Up;
            }
            else
            {
                Debug.Log("down");
                return FingerDirection.Down;
            }
        }
    }

    // 当玩家指针进入当前按钮
    public void OnPointerEnter(PointerEventData eventData)
    {
        fingerEnter = true;
    }

    // 当玩家指针离开当前按钮
    public void OnPointerExit(PointerEventData eventData)
    {
        fingerEnter = false;
    }
}
