/*
 * Builds a 3×3 board that holds the numbers 1 to 8 in random order with one empty cell, then
 * spawns a NumObj tile for each filled cell, one at a time. ResetNumArr fills numArr by drawing
 * from a shrinking pool, so no number repeats. The CreateNumObj coroutine then reads numArr and
 * records each tile in numObjArr, leaving null at the empty cell. Once the last tile is placed, it
 * reorders the tiles' sibling order. The instance registers itself as a static singleton in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KlotskiMgr : MonoBehaviour
{
    #region 单例
    private static KlotskiMgr _instance;

    public static KlotskiMgr _Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        // A second instance returns early and leaves _instance pointing at the first one.
        if (_instance!=null)
        {
            return;
        }
        _instance = this;
    }
    #endregion

    public int[,] numArr;
    public GameObject[,] numObjArr;
    public GameObject numObjPrefab;
    public Transform numObjRect;

    List<int> numList = new List<int>();

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
        ResetNumArr();
        StartCoroutine(CreateNumObj());
    }

    private void ResetNumArr()
    {
        numList.Clear();
        for (int i = 1; i < 9; i++)
        {
            numList.Add(i);
        }
        numArr = new int[3, 3];
        for (int x = 0; x < 3; x++)
        {
            for (int y = 0; y < 3; y++)
            {
                // Cell (2,0) is always the empty cell, marked -1, so the other eight cells use up
                // the numbers 1 to 8 exactly.
                if (x == 2&&y==0)
                {
                    numArr[x, y] = -1;
                    continue;
                }
                numArr[x, y] = GetNumListNum();
            }
        }
    }

    private int GetNumListNum()
    {
        // Random.Range with int arguments excludes the maximum, so i is a valid index. Removing
        // the picked entry means each number is drawn only once.
        int i = Random.Range(0, numList.Count);
        int n = numList[i];
        numList.RemoveAt(i);
        return n;
    }

    IEnumerator CreateNumObj()
    {
        int i = 0;
        numObjArr = new GameObject[3, 3];
        while (i<9)
        {
            // The coroutine waits 0.05 s before every cell, including the empty one, so all nine
            // cells take about 0.45 s.
            yield return new WaitForSeconds(0.05f);
            // i walks the cells with x from i/3 and y from i%3. For example, i=5 gives x=1, y=2.
            if (numArr[i/3,i%3]==-1)
            {
                numObjArr[i / 3, i % 3] = null;
                i++;
                continue;
            }
            GameObject go = Instantiate(numObjPrefab, numObjRect);
            go.GetComponent<NumObj>().Init(numArr[i / 3, i % 3], i / 3, i % 3);
            numObjArr[i / 3, i % 3] = go;
            i++;
        }
        UpdateNumBtnSiblingIndex();
    }

    private void DeBugNumArr()
    {
        Debug.Log("--------------1---------------");
        // Prints y from 2 down to 0, so the log shows the top row first, because a larger y sits
        // higher on screen.
        for (int i = 2; i >=0; i--)
        {
            Debug.Log(numArr[0, i] + ":" + numArr[1, i] + ":" + numArr[2, i]);
        }
    }

    public void UpdateNumBtnSiblingIndex()
    {
        for (int j = 0; j < 3; j++)
        {
            for (int i = 0; i < 3; i++)
            {
                // Example: cell (1,2) gives 8-(6+1)=1, while cell (0,0) gives 8. The bottom-left
                // cell therefore ends up last among the siblings and draws on top.
                int value = 8 - (j * 3 + i);
                if (numObjArr[i, j] != null)
                {
                    numObjArr[i, j].transform.SetSiblingIndex(value);
                }
            }
        }
    }
}
