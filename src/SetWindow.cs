/*
 * Settings panel that toggles music and sound effects. Each button reads the current mute flag
 * from MusicMgr, sets its label and sprite to the state it is about to switch to, then flips the
 * flag. Labels are only written on click, so their starting text must match MusicMgr's starting
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetWindow : MonoBehaviour
{
    public Image bgmImg;
    public Image effectImg;
    public Text bgmBtnTxt;
    public Text effectBtnTxt;
    public Sprite bgmOpen;
    public Sprite bgmClose;
    public Sprite effectOpen;
    public Sprite effectClose;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 播放窗口动效
    /// </summary>
    public void Show()
    {
        WindowAction._Instance.ShowWindowAction(transform);
    }

    public void Hide()
    {
        WindowAction._Instance.HideWindowAction(transform);
    }

    /// <summary>
    /// 背景音乐开关
    /// </summary>
    public void BgmBtnOnClickEvent()
    {
        bool b = MusicMgr._Instance.bgmMute;
        // b is the state before the click. Muted now means this click turns music on, so the label
        // shows 开 and the open sprite.
        if (b)
        {
            bgmBtnTxt.text = "音乐：开";
            bgmImg.sprite = bgmOpen;
        }
        else
        {
            bgmBtnTxt.text = "音乐：关";
            bgmImg.sprite = bgmClose;
        }
        // Passing !b flips the flag, and the label already shows the resulting state.
        MusicMgr._Instance.SetMute(0, !b);
    }

    /// <summary>
    /// 音效开关
    /// </summary>
    public void EffectBtnOnClickEvent()
    {
        bool b = MusicMgr._Instance.effectMute;
        // Same rule as the music toggle: a currently muted effect flag means the click turns
        // effects on.
        if (b)
        {
            effectBtnTxt.text = "音效：开";
            effectImg.sprite = effectOpen;
        }
        else
        {
            effectBtnTxt.text = "音效：关";
            effectImg.sprite = effectClose;
        }
        // Flips the effect flag. MusicMgr applies it to the shared source, and its temporary
        // sources check the flag before playing.
        MusicMgr._Instance.SetMute(1, !b);
    }
}
