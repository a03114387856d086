/*
 * Draws a random key from 1 to 6 using weights that depend on GameMgr._Instance.maxNumBtnNum. The
 * first Awake stores the shared instance, and Start builds the weight table once. UpdateRandom
 * rebuilds the table from the value current at call time. GetRandom reads whatever table was last
 * built.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomProbability : MonoBehaviour
{
    private static RandomProbability _instance;
    public static RandomProbability _Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        // A second instance leaves the first one as the shared instance.
        if (_instance != null)
            return;

        _instance = this;
    }

    /// <summary>
    /// Holds key/weight pairs, with order mattering because GetRandom adds weights in list order.
    /// It is empty until UpdateRandom runs, so GetRandom returns 0 before Start.
    /// </summary>
    List<KeyValuePair<int, double>> elements = new List<KeyValuePair<int, double>>();
    // Start is called before the first frame update
    void Start()
    {
        UpdateRandom();
    }

    public void UpdateRandom(){
        int btnNum = GameMgr._Instance.maxNumBtnNum;
        
        // Without clearing, the previous six pairs would stay at the front and GetRandom would
        // keep drawing from the old weights.
        elements.Clear();
        
        // Values 3 to 8 each have their own table. Any other value, including values below 3, uses
        // the default table. Higher values move weight from key 1 toward keys 4 to 6.
        switch(btnNum){
            case 3:
            elements.Add(new KeyValuePair<int, double>(1, 0.450));
            elements.Add(new KeyValuePair<int, double>(2, 0.350));
            elements.Add(new KeyValuePair<int, double>(3, 0.200));
            elements.Add(new KeyValuePair<int, double>(4, 0.000));
            elements.Add(new KeyValuePair<int, double>(5, 0.000));
            elements.Add(new KeyValuePair<int, double>(6, 0.000));
            break;

            case 4:
            elements.Add(new KeyValuePair<int, double>(1, 0.425));
            elements.Add(new KeyValuePair<int, double>(2, 0.365));
            elements.Add(new KeyValuePair<int, double>(3, 0.205));
            elements.Add(new KeyValuePair<int, double>(4, 0.005));
            elements.Add(new KeyValuePair<int, double>(5, 0.000));
            elements.Add(new KeyValuePair<int, double>(6, 0.000));
            break;

            case 5:
            elements.Add(new KeyValuePair<int, double>(1, 0.415));
            elements.Add(new KeyValuePair<int, double>(2, 0.355));
            elements.Add(new KeyValuePair<int, double>(3, 0.215));
            elements.Add(new KeyValuePair<int, double>(4, 0.010));
            elements.Add(new KeyValuePair<int, double>(5, 0.005));
            elements.Add(new KeyValuePair<int, double>(6, 0.000));
            break;

            case 6:
            elements.Add(new KeyValuePair<int, double>(1, 0.400));
            elements.Add(new KeyValuePair<int, double>(2, 0.350));
            elements.Add(new KeyValuePair<int, double>(3, 0.220));
            elements.Add(new KeyValuePair<int, double>(4, 0.015));
            elements.Add(new KeyValuePair<int, double>(5, 0.010));
            elements.Add(new KeyValuePair<int, double>(6, 0.005));
            break;

            case 7:
            elements.Add(new KeyValuePair<int, double>(1, 0.378));
            elements.Add(new KeyValuePair<int, double>(2, 0.335));
            elements.Add(new KeyValuePair<int, double>(3, 0.232));
            elements.Add(new KeyValuePair<int, double>(4, 0.025));
            elements.Add(new KeyValuePair<int, double>(5, 0.020));
            elements.Add(new KeyValuePair<int, double>(6, 0.010));
            break;

            case 8:
            elements.Add(new KeyValuePair<int, double>(1, 0.370));
            elements.Add(new KeyValuePair<int, double>(2, 0.330));
            elements.Add(new KeyValuePair<int, double>(3, 0.230));
            elements.Add(new KeyValuePair<int, double>(4, 0.030));
            elements.Add(new KeyValuePair<int, double>(5, 0.025));
            elements.Add(new KeyValuePair<int, double>(6, 0.015));
            break;

            default:
            elements.Add(new KeyValuePair<int, double>(1, 0.365));
            elements.Add(new KeyValuePair<int, double>(2, 0.325));
            elements.Add(new KeyValuePair<int, double>(3, 0.225));
            elements.Add(new KeyValuePair<int, double>(4, 0.035));
            elements.Add(new KeyValuePair<int, double>(5, 0.030));
            elements.Add(new KeyValuePair<int, double>(6, 0.020));
            break;
        }

        // For case 7 the sum is 0.378 + 0.335 + 0.232 + 0.025 + 0.020 + 0.010 = 1.000.
        double sum = 0;
        foreach(KeyValuePair<int, double> keyValuePair in elements){
            sum += keyValuePair.Value;
        }

        // The tolerance absorbs floating-point rounding. A table that fails the check is only
        // logged, and GetRandom still uses it.
        if(System.Math.Abs(sum-1)>0.000001){
            Debug.LogError("概率设置错误！，总计不为1!为"+sum+"当前合成数为"+btnNum);
        }
    }

    /// <summary>
    /// Random.value lies in [0, 1]; the method returns the first key whose running total reaches
    /// it. With case 3, a draw of 0.6 passes 0.45 and stops at 0.80, giving key 2. Zero-weight keys
    /// are never chosen because they don't raise the total. If no total reaches the draw, for
    /// example on an empty list, the method returns 0.
    /// </summary>
    public int GetRandom()
    {
        int randKey = 0;
        double randValue = Random.value;
        double total = 0;
        for (int i = 0; i < elements.Count; i++)
        {
            total += elements[i].Value;
            if (randValue <= total)
            {
                randKey = elements[i].Key;
                break;
            }
        }
        return randKey;
    }
}
