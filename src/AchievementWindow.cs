/*
 * Opens the achievement panel with a window animation and lists one Achievement row for each
 * target from 8 through 15. The rows are instantiated from the prefab only on the first Show.
 * After that, isCreate makes each later Show re-run Init on the kept rows, so new progress appears
 * without duplicating rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementWindow : MonoBehaviour
{
    public GameObject prefab;
    public Transform createTransform;
    public List<Achievement> achievementList = new List<Achievement>();
    public bool isCreate;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Show()
    {
        WindowAction._Instance.ShowWindowAction(transform);
        if (isCreate)
        {
            UpdateAchievement();
        }
        else
        {
            CreateAchievement();
        }
    }

    public void Hide()
    {
        WindowAction._Instance.HideWindowAction(transform);
    }

    /// <summary>
    /// 创建成就
    /// </summary>
    private void CreateAchievement()
    {
        isCreate = true;
        // i runs from 8 to 15, giving eight rows. Row k in achievementList is target 8+k, which
        // UpdateAchievement relies on when it calls Init(8+i).
        for (int i = 8; i < 16; i++)
        {
            GameObject go = Instantiate(prefab, createTransform);
            go.GetComponent<Achievement>().Init(i);
            achievementList.Add(go.GetComponent<Achievement>());
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void UpdateAchievement()
    {
        for (int i = 0; i < achievementList.Count; i++)
        {
            achievementList[i].Init(8+i);
        }
    }
}
