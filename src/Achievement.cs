/*
 * Fills one achievement row for a merge target number with a title, an icon and a line of text.
 * The row shows as locked or complete depending on whether the player's highest merged number has
 * reached that target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Achievement : MonoBehaviour
{
    public Image icon;
    public Image target0;
    public Image target1;
    public Text text0;
    public Text text1;
    public GameObject isComplete;//完成后的状态
    public List<string> titleText;
    public List<string> targetText;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init(int index)
    {
        // titleText is indexed from target 8, so index 8 reads entry 0, and index must be at least
        // 8.
        text0.text = titleText[index - 8];
        // The comparison is strictly greater, so a target equal to playerMaxNumBtnNum counts as
        // reached.
        if (index>GameMgr._Instance.playerMaxNumBtnNum)
        {
            icon.sprite = Resources.Load<Sprite>("Texture/Achievement/Icon/-1");
            text1.text = "合到" + index;
            isComplete.SetActive(false);
            return;
        }
        icon.sprite = Resources.Load<Sprite>("Texture/Achievement/Icon/"+index);
        text1.text = "恭喜！你合到了" + index + "!";
        if (index>=10)
        {
            // targetText starts at target 10, so index 12 reads entry 2.
            text1.text += "\n" + targetText[index - 10];
        }
        isComplete.SetActive(true);
    }
}
