/*
 * Main menu panel. On start it calls ShowAd with 2, and it refreshes the withdrawal button's text
 * every frame from the red packet total. It opens the settings and achievement windows through
 * their own Show methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainWindow : MonoBehaviour
{
    public GameObject setWindow;
    public GameObject achievementWindow;
    public AndroidStudioTest androidStudioTest;
    public Text withdrawalBtnText;

    // Start is called before the first frame update
    void Start()
    {
        androidStudioTest.ShowAd(2);
    }

    // Update is called once per frame
    void Update()
    {
        // The cast to int truncates the double total before it is formatted.
        withdrawalBtnText.text = NumberConversion._Instance.ConversionNumber((int)RedPacketMgr._Instance.RedPacketNum);
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void Show()
    {
        // Both child windows start hidden each time the main window is shown.
        gameObject.SetActive(true);
        setWindow.SetActive(false);
        achievementWindow.SetActive(false);
    }

    public void ShowSetWindow()
    {
        setWindow.GetComponent<SetWindow>().Show();
    }

    public void ShowAchievementWindow()
    {
        achievementWindow.GetComponent<AchievementWindow>().Show();
    }
}
