/*
 * Opens and closes jdWindow through WindowAction's show and hide animations, and shows a tip
 * saying that merging the number 16 is needed to claim.
 */
using UnityEngine;

public class Jd : MonoBehaviour
{
    public GameObject jdWindow;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // 签到按钮单机事件
    public void CardBtnOnClick()
    {
        WindowAction._Instance.ShowWindowAction(jdWindow.transform);
    }

    public void HideJdWindow()
    {
        WindowAction._Instance.HideWindowAction(jdWindow.transform);
    }

    public void OnClickBtnEvent()
    {
        ShowTipsMgr._Instance.Show("合成数字16才可以领取哦！");
    }
}
